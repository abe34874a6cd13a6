/*
 * Registers the menu context, backed by TDb, and registers MenuService both under IMenuService and
 * as itself. Within one scope these two registrations resolve to two separate MenuService
 * instances.
 */
using Velvidor;
using Velvidor.Data;
using Velvidor.Services.Menu;

// ReSharper disable once CheckNamespace
namespace Microsoft.Extensions.DependencyInjection;

public static class MenuServicesExtensions
{
    public static void AddMenu(this IServiceCollection services)
    {
        services.AddScoped<IMenuContext, TDb>();
        services.AddScoped<IMenuService, MenuService>();
        services.AddScoped<MenuService>();
    }
}
