/*
 * Holds an endpoint URL and a secret as two settable strings.
 */
namespace Velvidor.Live.Bbb
{
    public class ApiSettings
    {
        public string Url { get; set; }
        public string Secret { get; set; }
    }
}
