/*
 * Builds OpenTelemetry resource settings from VelvidorOpenTelemetryOptions and connects an OTLP
 * log exporter to Microsoft.Extensions.Logging. Both resource helpers tag telemetry with the
 * service name and version, and use the machine name as the instance id. AddOpenTelemetryLogger
 * reads the "OpenTelemetry" configuration section and uses the shared OTLP endpoint for logs when
 * no log endpoint is set. It then uses CreateResourceBuilder inside the logging setup.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using OpenTelemetry.Exporter;
using OpenTelemetry.Logs;
using OpenTelemetry.Resources;
using Serilog;
using Serilog.Configuration;
using System;

namespace Microsoft.Extensions.Hosting
{
    public static class VelvidorTelemetryExtensions
    {        
        /// <summary>
        /// Returns a callback rather than a builder, so the caller decides when to apply it;
        /// options are read when the callback runs, not when it is created.
        /// </summary>
        public static Action<ResourceBuilder> ConfigureResourceBuilder(this Velvidor.OpenTelemetry.VelvidorOpenTelemetryOptions options)
        {
            var c = new Action<ResourceBuilder>(r => r.AddService(options.ServiceName, serviceVersion: options.ServiceVersion, serviceInstanceId: Environment.MachineName));
            return c;
        }
        public static ResourceBuilder CreateResourceBuilder(this Velvidor.OpenTelemetry.VelvidorOpenTelemetryOptions options)
        {
            // Starts from the default resource, so the service attributes are added on top of
            // whatever CreateDefault supplies.
            var rb = ResourceBuilder.CreateDefault();
            rb.AddService(options.ServiceName, serviceVersion: options.ServiceVersion, serviceInstanceId: Environment.MachineName);
            return rb;
        }


        public static ILoggingBuilder AddOpenTelemetryLogger(this ILoggingBuilder builder)
        {
            var c = builder.Services.GetConfiguration();
            // Defaults apply when the section is missing, and LoggingEnabled defaults to true, so
            // logging is set up even with no configuration.
            var options = new Velvidor.OpenTelemetry.VelvidorOpenTelemetryOptions();
            if (c.GetSection("OpenTelemetry").Exists())
                options = c.GetSection("OpenTelemetry").Get<Velvidor.OpenTelemetry.VelvidorOpenTelemetryOptions>();

            if (options.LoggingEnabled)
            {
                // Example: with OtlpEndpoint set and LoggingEndpoint empty, logs go to
                // OtlpEndpoint; when both are set, LoggingEndpoint wins.
                if (options.OtlpEndpoint.IsNotNullOrEmpty() && options.LoggingEndpoint.IsNullOrEmpty())
                {
                    options.LoggingEndpoint = options.OtlpEndpoint;
                }

                builder.AddOpenTelemetry(logging =>
                {
                    logging.IncludeFormattedMessage = true;
                    logging.IncludeScopes = true;
                    logging.SetResourceBuilder(options.CreateResourceBuilder());
                    // Without any endpoint the OpenTelemetry logger is still added, but it gets no
                    // OTLP exporter.
                    if (options.LoggingEndpoint.IsNotNullOrEmpty())
                        logging.AddOtlpExporter(exporter =>
                                            {
                                                exporter.Endpoint = new Uri(options.LoggingEndpoint);
                                        // An unset protocol leaves the exporter's default in
                                        // place.
                                        if (options.LoggingProtocol.HasValue) exporter.Protocol = options.LoggingProtocol.Value;
                                                if (options.LoggingHeaders.IsNotNullOrEmpty()) exporter.Headers = options.LoggingHeaders;
                                            });
                });
            }
            return builder;
        }
    }
}
