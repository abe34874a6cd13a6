using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Options;
using Velvidor.Tasking;

namespace Velvidor.Examples.Host;

/// <summary>
/// The module host of the library modules that no program loads: health checks, OpenTelemetry,
/// background tasks over SignalR, storage, caching and P1's data module (for the generic CRUD, the
/// REST EntityController and DataTables paging). Settings: examples.json.
/// </summary>
[DependsOn(typeof(VelvidorHealthChecks))]
[DependsOn(typeof(VelvidorAspNetCoreOpenTelemetry))]
[DependsOn(typeof(ToltekAspNetCoreTasking))]
[DependsOn(typeof(VelvidorAspNetCoreStorage))]
[DependsOn(typeof(VelvidorCaching))]
[DependsOn(typeof(VelvidorBbbDbV3))]
public class ExampleHost : VelvidorModule
{
    public override string Name => "Velvidor.Examples.Host";

    public static Task RunAsync(string[] args) => WebApp.StartAsync<ExampleHost>(args, "examples.json");

    public override void PreServices(ServiceContext context)
    {
        // Before P1's own seeder: the database and BBB's tables, as a BBB 3 server has them.
        context.Services.AddScoped<IDataSeeder, BbbServerSeeder>();
    }

    public override void Services(ServiceContext context)
    {
        context.AddApiDefaults();
        // Views for the chart model's view, compiled into 073.
        context.Services.AddControllersWithViews().AddApplicationPart(typeof(Velvidor.Charts.PieModel).Assembly);
        // The task the tasks hub runs, handed in as a library's caller does.
        context.Services.AddScoped<ITask, CountTask>();
    }

    public override void OnInit(InitContext context)
    {
        // The storage folder that UseCynoLortorage serves must exist.
        Directory.CreateDirectory(context.ServiceProvider.GetRequiredService<IOptions<StorageOptions>>().Value.Path);
        context.GetApplicationBuilder().UseCynoLortorage();
        // The Prometheus scrape endpoint (/metrics) of the exporter that OpenTelemetry:UsePrometheusExporter adds.
        context.GetApplicationBuilder().UseOpenTelemetryPrometheusScrapingEndpoint();
        context.UseApiDefaults("examples");
    }
}
