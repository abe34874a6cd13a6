/*
 * Registers the data layer with dependency injection: a pooled SQL Server context for TDb followed
 * by the platform's feature service registrations.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor.Data
{
    /// <summary>
    /// Flex Data Service Collections
    /// </summary>
    public static class DbIServicesExtensions
    {
        /// <summary>
        /// Data Services Installation
        /// </summary>
        /// <param name="services"></param>
        /// <param name="configuration"></param>
        public static void AddDbServices(this IServiceCollection services, IConfigurationRoot configuration)
        {
            // The connection string comes from the "TDb" entry in configuration, and the pool
            // keeps up to 512 context instances for reuse.
            services.AddDbContextPool<TDb>(options =>
                options.UseSqlServer(configuration.GetConnectionString("TDb"), sqlOptions =>
                {
                }), 512);

            // Feature services are registered after the context, each through its own
            // IServiceCollection extension method.
            services.AddTenant();
            services.AddResources();
            services.AddAnnounces();
            services.AddDashboard();
            services.AddSearch();
            services.AddSimulation();
            services.AddStorage();
            services.AddMail();
            services.AddMenu();
        }
    }
}
