/*
 * Every MetricInterval seconds from the bound options, this worker opens a fresh
 * dependency-injection scope, resolves IStatsService and calls its StartAsync. It logs any failure
 * and does not rethrow it, so the base loop keeps running.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Velvidor.Bbb.HttpApi;
public class MetricWorker : BaseWorker<MetricWorker>
{
    /// <summary>
    /// Both properties resolve their service through the lazy provider on each access.
    /// </summary>
    protected IOptions<VelvidorBbbOptions> Options => ServiceProvider.LazyGetService<IOptions<VelvidorBbbOptions>>();
    protected IServiceScopeFactory ServiceFactory => ServiceProvider.LazyGetService<IServiceScopeFactory>();

    public override int Interval => Options.Value.MetricInterval;
    public override string Name => "bbb.metric.worker";

    public MetricWorker(DependencyInjection.ILazyServiceProvider serviceProvider) : base(serviceProvider)
    {

    }

    public override async Task RunAsync()
    {
        // The outer catch covers scope creation and service resolution.
        try
        {
            using IServiceScope scope = ServiceFactory.CreateScope();
            // The scope is disposed when the try block ends, so scoped services live for a single
            // run.
            var service = scope.ServiceProvider.GetRequiredService<IStatsService>();
            Logger.LogWarning($"{Name}.running: {DateTimeOffset.Now} - Interval : {Options.Value.ScanInterval} ");
            // The inner catch lets the end message still be logged after the stats run fails.
            try
            {
                await service.StartAsync();
            }
            catch (Exception e)
            {
                Logger.LogError(e, Name + ".runasync.error");
            }
            Logger.LogInformation($"{Name}.running.end: {DateTimeOffset.Now}");
        }
        catch (Exception e)
        {
            Logger.LogError(e, Name + ".runasync.error");
        }
    }
}
