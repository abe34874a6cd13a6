/*
 * Registers the live class services: scoped tenancy options for the Bbb and VClass settings, a
 * pooled LiveDb context and a scoped ILiveService.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Live.Bbb;
using Velvidor.Live.Data;

namespace Velvidor.Live
{
    public static class LiveDbServicesExtensions
    {

        public static void AddLive(this IServiceCollection services, IConfigurationRoot configuration)
        {
            services.AddScoped<ITenancyOptions<BbbOptions>, TenancyOptions<BbbOptions>>();
            services.AddScoped<ITenancyOptions<VClassOptions>, TenancyOptions<VClassOptions>>();

            // The pooled LiveDb instances are reused across scopes, and the SQL Server connection
            // string comes from the ConnectionStrings entry named "TLive".
            services.AddDbContextPool<LiveDb>(options =>
                options.UseSqlServer(configuration.GetConnectionString("TLive"))
            );
            services.AddScoped<ILiveService, LiveService>();
        }

    }
}
