/*
 * Describes one server through its environment and identity, its API path and version, its BBB
 * version and network address, and the host's operating system and hardware. Every field is a
 * plain settable property with no validation.
 */
namespace Velvidor.Bbb
{
    public class ServerView
    {
        public string EnvirementName { get; set; }

        public string ServerId { get; set; }
        public string ServerName { get; set; }
        public string ApiPath { get; set; }
        public string ApiVersion { get; set; }

        public string BbbVersion { get; set; }
        public string BbbHost { get; set; }
        public string BbbIP { get; set; }
        public string BbbPort { get; set; }

        public string OSArchitecture { get; set; }
        public string OSPlatform { get; set; }
        public string OSDescription { get; set; }
        public string OSVersion { get; set; }
        public string ProcessArchitecture { get; set; }
        /// <summary>
        /// No unit is stated here for the memory and storage totals, which are doubles; the port
        /// above, by contrast, is kept as a string.
        /// </summary>
        public double MemoryTotal { get; set; }
        public double StorageTotal { get; set; }
        public int ProcessorCount { get; set; }
        public string MachineName { get; set; }
        public string Framework { get; set; }
    }
}
