/*
 * Wires App Metrics into the ASP.NET Core startup. AddMetrics fills a MetricSettings with defaults
 * and host tags, overlays the "MetricsOptions" configuration section, and builds a metrics root
 * with global tags and two reporters. It then registers that root together with tracking
 * middleware, endpoints and a hosted reporting service. UseMetrics then adds the matching
 * endpoints and middleware to the request pipeline.
 */
using App.Metrics;
using App.Metrics.AspNetCore;
using App.Metrics.Infrastructure;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Metrics;

namespace Velvidor.Bbb.Api
{
    public static class StartupMetrics
    {
        public static void AddMetrics(this Startup startup, IServiceCollection services)
        {
            // read metrics configuration
            var options = new MetricSettings()
            {
                Url = new System.Uri("http://127.0.0.1:8086"),
                Database = "VelvidorMetrics",
                Timeout = System.TimeSpan.FromSeconds(10)
            };
            options.Tags.Add("App", startup.HostingEnvironment.ApplicationName);
            options.Tags.Add("Envirement", startup.HostingEnvironment.EnvironmentName);
            // Binding runs after the defaults and tags are set, so values present in the
            // "MetricsOptions" section replace them, and anything absent keeps its default.
            startup.Configuration.Bind("MetricsOptions", options);

            IMetricsBuilder builder = CreateBuilder(options);
            AddReporters(builder, options);
            // Build is called only after the reporters are added, so both reporters are part of
            // the registered root.
            IMetricsRoot metrics = builder.Build();

            services.AddMetrics(metrics);
            services.AddMetricsTrackingMiddleware(startup.Configuration);
            services.AddMetricsEndpoints();
            services.AddMetricsReportingHostedService();
        }

        public static IMetricsBuilder CreateBuilder(MetricSettings settings)
        {
            IMetricsBuilder builder = AppMetrics.CreateDefaultBuilder();

            // add global tags
            builder.Configuration.Configure((options) =>
            {
                options.WithGlobalTags((globalTags, info) =>
                {
                    // A settings tag is skipped when its key is already present, so global tags
                    // set before this callback win over same-named settings tags.
                    foreach (var tag in settings.Tags)
                        if (!globalTags.ContainsKey(tag.Key))
                            globalTags.Add(tag.Key, tag.Value);
                    globalTags.Add("EntryAssemblyName", info.EntryAssemblyName);
                    globalTags.Add("MachineName", System.Environment.MachineName);
                });
            });

            return builder;
        }

        public static void AddReporters(IMetricsBuilder builder, MetricSettings settings)
        {
            // Send metrics for influxdb
            builder.Report.ToInfluxDb(options =>
            {
                options.InfluxDb.BaseUri = settings.Url;
                options.InfluxDb.Database = settings.Database;
                options.HttpPolicy.Timeout = settings.Timeout;
            });

            // Writes to console every 5 seconds
            var filter = new App.Metrics.Filtering.MetricsFilter().WhereType(App.Metrics.MetricType.Meter);
            // Only meter-type metrics reach the console, as JSON, while InfluxDB receives all
            // metrics.
            builder.Report.ToConsole(options =>
            {
                options.FlushInterval = System.TimeSpan.FromSeconds(5);
                options.Filter = filter;
                options.MetricsOutputFormatter = new App.Metrics.Formatters.Json.MetricsJsonOutputFormatter();
            });
        }

        /// <summary>
        /// Relies on the services registered by AddMetrics, so that must run first.
        /// </summary>
        public static void UseMetrics(this Startup startup, IApplicationBuilder app)
        {
            // need to call this to expose a metrics endpoint
            app.UseMetricsAllEndpoints();

            // need to call this to add the metrics middleware
            app.UseMetricsAllMiddleware();
        }
    }
}
