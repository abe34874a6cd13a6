/*
 * Holds the InfluxDB address, database name, HTTP timeout and extra global tags that the metrics
 * startup code copies into App.Metrics.
 */
using System;
using System.Collections.Generic;

namespace Velvidor.Metrics
{
    public class MetricSettings
    {
        public MetricSettings()
        {
            this.Tags = new Dictionary<string, string>();
            this.Database = "VelvidorMetrics";
            this.Url = new Uri("https://metrics.example");
        }
        public Uri Url { get; set; }
        public string Database { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays TimeSpan.Zero unless the caller assigns a value.
        /// </summary>
        public TimeSpan Timeout { get; set; }

        public Dictionary<string, string> Tags { get; }
    }
}
