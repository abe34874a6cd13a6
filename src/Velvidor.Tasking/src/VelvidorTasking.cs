using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;
using Velvidor.Tasking;

namespace Velvidor;

[DependsOn(typeof(VelvidorCore))]
[DependsOn(typeof(VelvidorTaskingAbstractions))]
public class VelvidorTasking : VelvidorModule
{
    public override string Name => "Velvidor.Tasking";
    public override void Services(ServiceContext context)
    {
     
        var configuration = context.Services.GetConfiguration();
        // Settings are bound from the "VelvidorTaskingOptions" section, which is the same section
        // read again below.
        context.Services.Configure<VelvidorTaskingOptions>(configuration.GetSection("VelvidorTaskingOptions"));

        // The manager is scoped, so each scope gets its own current user and tenant.
        context.Services.AddScoped<ITaskManager, TaskManager>();
        // The file store is the one store there is; a host may register another first.
        context.Services.TryAddScoped<ITaskResultStore, FileTaskResultStore>();

        var options = configuration.GetSection("VelvidorTaskingOptions").Get<VelvidorTaskingOptions>();
    }
}
