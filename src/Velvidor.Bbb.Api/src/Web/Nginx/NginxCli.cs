/*
 * Declares a class whose only member is an empty constructor.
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
