/*
 * Registers the tenant helper types and the tenancy service as scoped services.
 */
using Velvidor;
using Velvidor.Services;

namespace Microsoft.Extensions.DependencyInjection;

public static class TenantServicesExtensions
{
    public static void AddTenant(this IServiceCollection services)
    {
        services.AddScoped<TenantServices>();
        // This open generic registration lets the container build any closed TenantServices<X> per
        // scope.
        services.AddScoped(typeof(TenantServices<>));
        services.AddScoped<ITenancyService, TenancyService>();
    }
}
