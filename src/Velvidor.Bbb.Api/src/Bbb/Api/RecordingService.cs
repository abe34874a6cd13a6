using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Velvidor.Bbb.Api
{
    public class RecordingService: BackgroundService
    {
        private IConfiguration Configuration;
        private readonly ILogger Logger;
        private Task _executingTask;

        private CancellationTokenSource _cts;
        /// <summary>
        /// Interval is in seconds; the loop waits Interval * 1000 ms between scans.
        /// </summary>
        public int Interval = 120;
        private readonly ApiSettings Settings;

        public RecordingManager Manager;

        public RecordingService(IConfiguration configuration, IOptions<ApiSettings> settings, ILogger<RecordingService> logger)
        {
            this.Configuration = configuration;
            this.Settings = settings.Value;
            this.Interval = Settings.RecordingInterval;
            this.Logger = logger;
            // The manager lives as long as the service, so its loaded Data is kept across every
            // scan.
            this.Manager = new RecordingManager(Settings, Logger);
        }

        public override Task StartAsync(CancellationToken cancellationToken)
        {
            Logger.LogInformation("RecordingService service started.");

            // Create linked token to allow cancelling executing task from provided token
            _cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            // Store the task we're executing
            _executingTask = ExecuteAsync(_cts.Token);

            // If the task is completed then return it, otherwise it's running
            return _executingTask.IsCompleted ? _executingTask : Task.CompletedTask;

        }
        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            // Stop called without start
            if (_executingTask == null)
            {
                return;
            }
            Logger.LogWarning("RecordingService service stopping.");

            // Signal cancellation to the executing method
            _cts.Cancel();

            // Wait until the running scan finishes or the stop token is cancelled.
            await Task.WhenAny(_executingTask, Task.Delay(Timeout.Infinite, cancellationToken)).ConfigureAwait(true);

            // Throw if cancellation triggered
            cancellationToken.ThrowIfCancellationRequested();

            Logger.LogWarning("RecordingService service stopped.");
        }


        protected async override Task ExecuteAsync(CancellationToken stoppingToken)
        {

            // The first scan starts five seconds after startup; cancellation during that wait ends
            // the task.
            await Task.Delay(5000, stoppingToken);

            while (!stoppingToken.IsCancellationRequested)
            {
                Logger.LogInformation("RecordingService running at: {time}", DateTimeOffset.Now);
                

                // ScanPublished gets no token, so a scan already in progress runs to its end even
                // after stop is requested.
                await Manager.ScanPublished();
                await Task.Delay(Interval * 1000, stoppingToken);
            }
        }

        
    }
}
