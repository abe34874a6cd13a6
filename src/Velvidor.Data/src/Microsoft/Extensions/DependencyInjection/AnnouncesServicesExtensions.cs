/*
 * Registers the announce context, backed by TDb, and the announce service as scoped services, so
 * each scope gets its own instances.
 */
using Velvidor.Data;
using Velvidor.Models;
using Velvidor.Services.Announces;

namespace Microsoft.Extensions.DependencyInjection;

public static class AnnouncesServicesExtensions
{
    public static void AddAnnounces(this IServiceCollection services)
    {
        services.AddScoped<IAnnouncesContext, TDb>();
        services.AddScoped<IAnnounceService, AnnounceService>();
    }
}
