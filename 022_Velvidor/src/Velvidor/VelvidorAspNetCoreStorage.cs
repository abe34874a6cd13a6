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
        context.Services.AddSingleton<HttpFileService>();
        context.Services.AddSingleton<IFileService>(sp => sp.GetRequiredService<HttpFileService>());
        context.Services.AddSingleton<IHttpFileService>(sp => sp.GetRequiredService<HttpFileService>());
    }


}
