/*
 * Registers the background MetricService and ScanService in every environment except one named
 * exactly "Development". The comparison is ordinal, so the name's casing matters.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor.Bbb.Api
{
    public static class StartupHostedServices
    {
        public static void AppHostedServices(this IServiceCollection services, IWebHostEnvironment environment)
        {
            if (environment.EnvironmentName != "Development")
            {
                services.AddHostedService<MetricService>();
                services.AddHostedService<ScanService>();
            }
        }
    }
}
