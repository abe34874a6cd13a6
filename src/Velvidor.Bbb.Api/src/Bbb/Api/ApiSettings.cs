/*
 * Holds the API's server identity, credentials, file locations and timer intervals as plain
 * settable properties.
 */
using System;
using System.Collections.Generic;

namespace Velvidor.Bbb.Api
{
    public class ApiSettings
    {
        public string Version { get; set; }
        public string ServerId { get; set; }
        public string ServerName { get; set; }
        public string Url { get; set; }
        public string Secret { get; set; }
        public bool Windows { get; set; }
        /// <summary>
        /// PathService looks up entries named "bigbluebutton" and "log" here, so both must be
        /// present.
        /// </summary>
        public List<ApiPath> Paths { get; set; }

        public List<SettingsFile> SettingsFiles { get; set; }
        /// <summary>Where server/updateapi downloads the update script from (loopback unless set).</summary>
        public string UpdateUrl { get; set; } = "http://127.0.0.1/bbb.api/master/bbb.api.update.sh";

        /// <summary>
        /// Interval defaults apply when configuration supplies no value.
        /// </summary>
        public int ScanInterval { get; set; } = 3600;
        public int RecordingInterval { get; set; } = 60;
        public int MetricInterval { get; set; } = 30;
        public int StatsInterval { get; set; } = 3600;
    }
}
