/*
 * Adds health checks for process memory, free disk space on two mounts, and a local Redis. It also
 * adds the health checks UI, then exposes the results on two endpoints. AppHealthChecks belongs in
 * service registration and AppHealthChecksUse in the request pipeline.
 */
using HealthChecks.System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb.Api
{
    public static class StartupHealthChecks
    {
        public static void AppHealthChecks(this IServiceCollection services, IConfigurationRoot configuration)
        {
            var mongoSettings = new MongoSettings();
            configuration.GetSection("Mongo").Bind(mongoSettings);

            services
                .AddHealthChecks()
                .AddProcessAllocatedMemoryHealthCheck(100, "Memory", tags: new string[] { "process" })
                .AddDiskStorageHealthCheck(opt =>
                {
                    // Each mount reports unhealthy when its free space falls below 10000
                    // megabytes.
                    opt.AddDrive("/", 10000);
                    opt.AddDrive("/dev/shm", 10000);
                }, "Storage")
                .AddRedis("127.0.0.1", "Redis");

            services.AddHealthChecksUI();
        }

        public static void AppHealthChecksUse(this IApplicationBuilder app, IWebHostEnvironment env)
        {
            // Runs every registered check and uses the default plain-text response writer.
            app.UseHealthChecks("/health", new HealthCheckOptions()
            {
                Predicate = _ => true
            });

            // Runs the same checks but writes the JSON format that the health checks UI reads.
            app.UseHealthChecks("/healthz", new HealthCheckOptions()
            {
                Predicate = _ => true,
                ResponseWriter = HealthChecks.UI.Client.UIResponseWriter.WriteHealthCheckUIResponse,
            });

            app.UseHealthChecksUI();
        }
    }
}
