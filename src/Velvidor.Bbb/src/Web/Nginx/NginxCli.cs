/*
 * Declares an empty class whose only member is a parameterless constructor with an empty body.
 */
namespace Velvidor.Web.Nginx
{
    public class NginxCli
    {
        public NginxCli()
        {
        }
    }
}
