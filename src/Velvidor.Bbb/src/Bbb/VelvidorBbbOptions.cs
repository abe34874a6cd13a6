/*
 * Holds the connection details for a server, the work intervals, optional path overrides, and
 * lists of files and commands.
 */
namespace Velvidor.Bbb
{
    /// <summary>
    /// Bound from the "VelvidorBbbOptions" configuration section. Intervals keep these defaults
    /// unless configured.
    /// </summary>
    public class VelvidorBbbOptions : DbMigrationOptions
    {
        public string Version { get; set; }
        public string ServerId { get; set; }
        public string ServerName { get; set; }
        public string Url { get; set; }
        public string Secret { get; set; }
        /// <summary>
        /// When true, PathHelper uses backslash separators.
        /// </summary>
        public bool Windows { get; set; }
        /// <summary>
        /// PathHelper looks here for entries named bigbluebutton and log; if the list is null or
        /// empty, its default paths stay in place.
        /// </summary>
        public List<ApiPath> Paths { get; set; }
        public int ScanInterval { get; set; } = 3600;
        public int RecordingInterval { get; set; } = 60;
        public int MetricInterval { get; set; } = 30;
        public int StatsInterval { get; set; } = 3600;
        public List<BbbFile>? Files { get; set; }
        public List<BashCmd>? Commands { get; set; }
    }
}
