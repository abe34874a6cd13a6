/*
 * Settings bound from the "OpenTelemetry" configuration section that decide which signals are
 * exported and where. Logging is on by default while tracing and metrics are off. Empty log, trace
 * and metric endpoints fall back to OtlpEndpoint in the code that reads them.
 */
namespace Velvidor.OpenTelemetry
{
    public class VelvidorOpenTelemetryOptions
    {
        public string ServiceName { get; set; }
        public string ServiceVersion { get; set; }
        /// <summary>
        /// Tracing records activities only from a source with this name.
        /// </summary>
        public string ActivitySourceName { get; set; } = "Velvidor";
        public bool LoggingEnabled { get; set; } = true;
        public bool TracingEnabled { get; set; } = false;
        public bool AlwaysOnSampler { get; set; } = false;
        public bool MetricsEnabled { get; set; } = false;

        public string OtlpEndpoint { get; set; }
        public string LoggingEndpoint { get; set; }
        public global::OpenTelemetry.Exporter.OtlpExportProtocol? LoggingProtocol { get; set; }
        public string LoggingHeaders { get; set; }
        public string TracingEndpoint { get; set; }
        public string MetricsEndpoint { get; set; }
        public bool UsePrometheusExporter { get; set; }
        public bool UseHttpLogging { get; set; }
        public bool UseSerilogRequestLogging { get; set; }

    }

}
