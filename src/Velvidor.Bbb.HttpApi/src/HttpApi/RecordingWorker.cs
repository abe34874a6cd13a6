/*
 * Every RecordingInterval seconds from the bound options, this worker opens a fresh
 * dependency-injection scope, resolves IRecordingService and calls its StartAsync with false. It
 * logs any failure and does not rethrow it, so the base loop keeps running.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
namespace Velvidor.Bbb.HttpApi;
public class RecordingWorker : BaseWorker<RecordingWorker>
{
    /// <summary>
    /// Both properties resolve their service through the lazy provider on each access.
    /// </summary>
    protected IOptions<VelvidorBbbOptions> Options => ServiceProvider.LazyGetService<IOptions<VelvidorBbbOptions>>();
    protected IServiceScopeFactory ServiceFactory => ServiceProvider.LazyGetService<IServiceScopeFactory>();

    public override int Interval => Options.Value.RecordingInterval;
    public override string Name => "bbb.recording.worker";

    public RecordingWorker(DependencyInjection.ILazyServiceProvider serviceProvider) : base(serviceProvider)
    {

    }

    public override async Task RunAsync()
    {
        // The outer catch covers scope creation and service resolution.
        try
        {
            using IServiceScope scope = ServiceFactory.CreateScope();
            Logger.LogWarning($"{Name}.running: {DateTimeOffset.Now} - Interval : {Options.Value.RecordingInterval}");
            // The service comes from the per-run scope and is disposed with it at the end of the
            // try block.
            var service = scope.ServiceProvider.GetRequiredService<IRecordingService>();
            // The inner catch lets the end message still be logged after the recording run fails.
            try
            {
                await service.StartAsync(false);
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
