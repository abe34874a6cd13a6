/*
 * Registers EmptyResourceService as the IResourceService singleton, so one instance serves the
 * whole application.
 */
using Velvidor.Data;
using Velvidor.Extensions.Localization;

namespace Microsoft.Extensions.DependencyInjection;

public static class LocalizationServicesExtensions
{
    public static void AddResources(this IServiceCollection services)
    {
        services.AddSingleton<IResourceService, EmptyResourceService>();
    }
}
