using Serilog;
using Serilog.Configuration;
using System;
namespace Velvidor.OpenTelemetry
{
    public static class VelvidorTelemetryExtensions
    {
        /// <summary>
        /// Lets Serilog configuration add VelvidorEnricher, which is built with no services and so
        /// adds nothing.
        /// </summary>
        public static LoggerConfiguration WithVelvidor(this LoggerEnrichmentConfiguration enrichmentConfiguration)
        {
            if (enrichmentConfiguration == null) throw new ArgumentNullException(nameof(enrichmentConfiguration));
            return enrichmentConfiguration.With<VelvidorEnricher>();
        }
    }
}
