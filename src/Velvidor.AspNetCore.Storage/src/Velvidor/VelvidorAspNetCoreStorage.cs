/*
 * Registers the storage module: it binds StorageOptions from the "StorageOptions" configuration
 * section and adds the HTTP file service under its concrete type and both interfaces.
 */
using Microsoft.Extensions.DependencyInjection;
using Velvidor.AspNetCore.Storage;
using Velvidor.Security;
using Velvidor.Storage;
using Velvidor.Tenancy;

namespace Velvidor;

public class VelvidorAspNetCoreStorage : VelvidorModule
{
    public override string Name => "Velvidor.AspNetCore.Storage";
    public override void Services(ServiceContext context)
    {
        var configuration = context.Services.GetConfiguration();
        Configure<StorageOptions>(configuration.GetSection("StorageOptions"));
        // Scoped, as the current tenant and user it takes are.
        context.Services.AddScoped<HttpFileService>();
        // Both interfaces resolve the concrete instance, so they share one object within a scope.
        context.Services.AddScoped<IFileService>(sp => sp.GetRequiredService<HttpFileService>());
        context.Services.AddScoped<IHttpFileService>(sp => sp.GetRequiredService<HttpFileService>());
    }


}
