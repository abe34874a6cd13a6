/*
 * Holds an application name, a version and a Data string.
 */
namespace Velvidor.Bbb
{
    public class ServerAppView
    {
        public string AppName { get; set; }
        public string Version { get; set; }
        public string Data { get; set; }
    }
}
