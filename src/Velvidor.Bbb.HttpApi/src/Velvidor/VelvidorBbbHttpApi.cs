using Microsoft.Extensions.DependencyInjection;
using Velvidor.Bbb;
using Velvidor.Bbb.HttpApi;
using Velvidor.DependencyInjection;

namespace Velvidor;

/// <summary>
/// The BBB v3 HTTP API: its controllers (taken in by AddApiDefaults from this assembly), the scan,
/// recording and stats services, and the three background workers that run them.
/// </summary>
[DependsOn(typeof(VelvidorBbbDbV3))]
public class VelvidorBbbHttpApi : VelvidorModule
{
    public override string Name => "Velvidor.Bbb.HttpApi";

    public override void Services(ServiceContext context)
    {
        context.Services.AddScoped<IScanService, ScanService>();
        context.Services.AddScoped<IRecordingService, RecordingService>();
        context.Services.AddScoped<IStatsService, StatsService>();
        // The workers are singletons: their lazy provider works on the root container and each run
        // opens its own scope for the services above.
        context.Services.AddHostedService(sp => new ScanWorker(new LazyServiceProvider(sp)));
        context.Services.AddHostedService(sp => new RecordingWorker(new LazyServiceProvider(sp)));
        context.Services.AddHostedService(sp => new MetricWorker(new LazyServiceProvider(sp)));
    }
}
