/*
 * Builds an App.Metrics root with global tags and InfluxDB reporting taken from a MetricSettings,
 * registers it in dependency injection, and then wires its endpoints and request-tracking
 * middleware into the pipeline. TMetrics runs on the service collection during registration, and
 * TMetricsUse runs later on the application builder.
 */
using App.Metrics;
using App.Metrics.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Velvidor.Metrics
{ 
    public static class StartupAppMetrics
    {
        public static void TMetrics(this IServiceCollection services, IConfigurationRoot configuration,MetricSettings settings)
        {
            var builder=AppMetrics.CreateDefaultBuilder();
            builder.Configuration.Configure(options =>
            {
                options.WithGlobalTags((globalTags, info) =>
                {
                    // Settings tags go in first, and any key that is already present is skipped.
                    foreach (var tag in settings.Tags)
                    {
                        if(!globalTags.ContainsKey(tag.Key))
                            globalTags.Add(tag.Key, tag.Value);
                    } 
                    
                    // The entry assembly name and the host machine name are added to every
                    // metric's tags.
                    globalTags.Add("EntryAssemblyName", info.EntryAssemblyName);
                    globalTags.Add("MachineName", System.Environment.MachineName);
                });
            });

            builder.Report.ToInfluxDb(options =>
            {
                options.InfluxDb.BaseUri = settings.Url;
                options.InfluxDb.Database = settings.Database;
                options.HttpPolicy.Timeout = settings.Timeout;
            });

            // Build fixes the configured options and reporters into the root that is registered
            // next.
            var metrics = builder.Build();

            services.AddMetrics(metrics);

            // The tracking middleware's options are read from the configuration root.
            services.AddMetricsTrackingMiddleware(configuration);

            // Configures the endpoints that provide metrics
            services.AddMetricsEndpoints();
            // This background service periodically flushes the recorded metrics to the InfluxDB
            // reporter.
            services.AddMetricsReportingHostedService();
        }

        public static void TMetricsReporters()
        { 


        }

        public static void TMetricsUse(this IApplicationBuilder app)
        {
            app.UseMetricsAllEndpoints();
            app.UseMetricsAllMiddleware();
        }
    }
}
