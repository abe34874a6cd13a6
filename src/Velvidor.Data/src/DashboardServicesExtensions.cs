/*
 * Registers the dashboard service and its context per scope, with TDb serving as the
 * IDashboardContext.
 */
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Services.Dashboard;

namespace Velvidor.Data
{
    public static class DashboardServicesExtensions
    {
        public static void AddDashboard(this IServiceCollection services)
        {
            services.AddScoped<IDashboardContext, TDb>();
            services.AddScoped<IDashboardService, DashboardService>();
        }
    }
}
