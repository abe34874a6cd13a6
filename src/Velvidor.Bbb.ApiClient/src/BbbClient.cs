/*
 * Holds a server URL and secret, set by the constructor and changeable afterwards.
 */
namespace Velvidor.Bbb.ApiClient
{
    public class BbbClient
    {
        public string Url { get; set; }

        public string Secret { get; set; }

        public BbbClient(string url, string secret)
        {
            // Both values are stored as given, with no check for null or empty.
            Url = url;
            Secret = secret;
        }
    }
}
