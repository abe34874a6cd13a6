/*
 * Runs as a hosted background loop. After a short start delay it calls RunAsync, logs and swallows
 * any failure, then waits the configured interval, until the host stops. The day of the last
 * archive is kept only in memory, so it starts over on restart.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb.Api
{
    /// <summary>
    /// Every MetricInterval seconds: one metric of the server (device use, meeting and recording counts) into
    /// Metrics and as the current ServerMetric; once a day the metrics of past days go to {bigbluebutton}/metrics/.
    /// </summary>
    public class MetricService : BackgroundService
    {
        private readonly BbbDatabase Db;
        private readonly ApiSettings Settings;
        private readonly PathService PathService;
        private readonly ILogger Logger;
        /// <summary>
        /// Starts at DateTime.MinValue, which never equals today, so the first run after start
        /// always archives.
        /// </summary>
        private DateTime Archived;

        public MetricService(BbbDatabase db, ApiSettings settings, PathService pathService, ILogger<MetricService> logger)
        {
            Db = db;
            Settings = settings;
            PathService = pathService;
            Logger = logger;
        }

        public async Task RunAsync()
        {
            var metric = new MetricEntity { ServerId = Settings.ServerId, ServerName = Settings.ServerName, MetricDate = DateTime.Now };
            // Device figures go in first; the meeting and recording queries then add their counts
            // to the same entity before it is stored.
            DeviceHelper.MetricLoad(metric);
            await Db.MetricMeetings(metric);
            await Db.MetricRecording(metric);
            // Stored in the history first, then written as the current metric that
            // ServerController.Details reads.
            await Db.MetricAdd(metric);
            await Db.ServerMetricUpdate(metric);
            // The archive runs at most once per calendar day per process, on the first run of the
            // day. If archiving throws, Archived is not updated, so the next run tries again.
            if (Archived != DateTime.Today)
            {
                await Db.MetricsArchive(PathService.PathFind("/metrics/"));
                Archived = DateTime.Today;
            }
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // Waits 5 seconds before the first sample. Cancellation during this or the later delay
            // throws OperationCanceledException and ends the loop.
            await Task.Delay(5000, stoppingToken);
            while (!stoppingToken.IsCancellationRequested)
            {
                try { await RunAsync(); }
                catch (Exception e) { Logger.LogError(e, "metric.service.error"); }
                // MetricInterval is in seconds: 60 gives a 60000 ms wait, counted from the end of
                // one run to the start of the next.
                await Task.Delay(Settings.MetricInterval * 1000, stoppingToken);
            }
        }
    }
}
