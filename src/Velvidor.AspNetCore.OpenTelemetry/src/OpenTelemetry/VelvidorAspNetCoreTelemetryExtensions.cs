/*
 * Exposes the request enricher as a Serilog enrichment extension so it chains like the built-in
 * enrichers.
 */
using System;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;

namespace Velvidor.OpenTelemetry
{
    public static class VelvidorAspNetCoreTelemetryExtensions
    {
        public static LoggerConfiguration WithVelvidorAspNetCore(this LoggerEnrichmentConfiguration enrichmentConfiguration)
        {
            if (enrichmentConfiguration is null) throw new ArgumentNullException(nameof(enrichmentConfiguration));

            // With<T> creates the enricher through its parameterless constructor, which builds its
            // own HttpContextAccessor.
            return enrichmentConfiguration.With<VelvidorAspNetCoreEnricher>();
        }
    }
}
