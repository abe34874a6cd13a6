/*
 * Module that registers the OpenTelemetry SDK with the service collection. It builds options from
 * the "OpenTelemetry" configuration section and, when no endpoint is set, falls back to the
 * OTEL_EXPORTER_OTLP_ENDPOINT setting. It then applies the shared resource callback and adds
 * tracing and metrics when enabled. Pre-configured actions run on each signal builder after its
 * own setup, and on the top-level builder last. Logging is set up separately, through
 * AddOpenTelemetryLogger.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using OpenTelemetry;
using OpenTelemetry.Exporter;
using OpenTelemetry.Metrics;
using OpenTelemetry.Trace;
using Velvidor.OpenTelemetry;

namespace Velvidor
{
    [DependsOn(typeof(VelvidorCore))]
    public class VelvidorOpenTelemetry : VelvidorModule
    {
        public override string Name => "Velvidor.OpenTelemetry";
        public override void Services(ServiceContext context)
        {
            var c = context.Services.GetConfiguration();
            var options = new VelvidorOpenTelemetryOptions();
            if (c.GetSection("OpenTelemetry").Exists())
                options = c.GetSection("OpenTelemetry").Get<VelvidorOpenTelemetryOptions>();
            // Used only when OtlpEndpoint is empty; the tracing and metric endpoints later copy
            // from OtlpEndpoint.
            if (options.OtlpEndpoint.IsNullOrEmpty() && c["OTEL_EXPORTER_OTLP_ENDPOINT"] != null)
                options.OtlpEndpoint = c["OTEL_EXPORTER_OTLP_ENDPOINT"];


            var builder = context.Services.AddOpenTelemetry();
            builder.ConfigureResource(options.ConfigureResourceBuilder());
            RegisterTracing(context, builder, options);
            RegisterMetrics(context, builder, options);
            // Runs after tracing and metrics are added, so callers can extend the complete
            // builder.
            context.Services.ExecutePreConfiguredActions(builder);
        }


        static void RegisterMetrics(ServiceContext context, IOpenTelemetryBuilder builder, VelvidorOpenTelemetryOptions options)
        {
            if (options.MetricsEnabled)
            {
                // An empty MetricsEndpoint takes OtlpEndpoint; if that is empty too, the Uri
                // constructor throws when the exporter is configured.
                if (options.MetricsEndpoint.IsNullOrEmpty()) options.MetricsEndpoint = options.OtlpEndpoint;
                // Pre-configured actions receive the metrics builder after the exporter and the
                // runtime, process and HttpClient instrumentations are added.
                builder.WithMetrics(c => context.Services.ExecutePreConfiguredActions(c
                          .AddOtlpExporter(oltp => oltp.Endpoint = new Uri(options.MetricsEndpoint))
                .AddRuntimeInstrumentation()
                .AddProcessInstrumentation()
                .AddHttpClientInstrumentation()));
            }
        }

        static void RegisterTracing(ServiceContext context, IOpenTelemetryBuilder builder, VelvidorOpenTelemetryOptions options)
        {
            if (options.TracingEnabled)
            {
                if (options.TracingEndpoint.IsNullOrEmpty()) options.TracingEndpoint = options.OtlpEndpoint;
                builder.WithTracing(c =>
                {
                    // Samples every activity from the configured source.
                    var sampler = new AlwaysOnSampler();
                    c.AddSource(options.ActivitySourceName)
                        .SetSampler(sampler)
                        .AddOtlpExporter(oltp => oltp.Endpoint = new Uri(options.TracingEndpoint))
                        ;
                    // Runs after the source, sampler and exporter are set, so registered actions
                    // can add more.
                    context.Services.ExecutePreConfiguredActions(c);
                });
            }
        }

        public override void OnInit(InitContext context)
        {

        }
    }
}
