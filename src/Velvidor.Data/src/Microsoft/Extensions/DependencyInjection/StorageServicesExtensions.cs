/*
 * Registers the storage context, backed by TDb, and StorageService as scoped services, one
 * instance of each per scope.
 */
using Velvidor.Data;
using Velvidor.Services.Storage;

namespace Microsoft.Extensions.DependencyInjection;

public static class StorageServicesExtensions
{
    public static void AddStorage(this IServiceCollection services)
    {
        services.AddScoped<IStorageContext, TDb>();
        services.AddScoped<IStorageService, StorageService>();
    }
}
