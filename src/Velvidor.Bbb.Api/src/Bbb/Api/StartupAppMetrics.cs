/*
 * Registers application metrics and MVC metrics integration. The reporting target is fixed in
 * code: an InfluxDB endpoint and database with a ten-second timeout.
 */
using App.Metrics;
using App.Metrics.Counter;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using Velvidor.Metrics;

namespace Velvidor.Bbb.Api
{
    public static class StartupAppMetrics
    {
        public static void AppMetrics(this IServiceCollection services, IConfigurationRoot configuration, IWebHostEnvironment environment)
        {
            // The endpoint and database are not read from configuration, so changing them requires
            // a code change.
            MetricSettings settings = new MetricSettings()
            {
                Url = new Uri("http://influx.metrics.example:8086"),
                Database = "appmetricsdb",
                Timeout = TimeSpan.FromSeconds(10),
            };

            // Tags every reported metric with the hosting application name and environment name.
            settings.Tags.Add("App", environment.ApplicationName);
            settings.Tags.Add("Envirement", environment.EnvironmentName);

            // Passes both configuration and these settings to TMetrics, which performs the
            // registration.
            services.TMetrics(configuration, settings);
        }

        public static void AppMetricsMvc(this IMvcBuilder mvc)
        {
            mvc.AddMetrics();
        }
    }
}
