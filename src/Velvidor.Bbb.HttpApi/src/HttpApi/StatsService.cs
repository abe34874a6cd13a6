/*
 * Builds one ServerMetric snapshot on each call and stores it, and moves older snapshots into
 * daily JSON files. StartAsync fills the metric from device readings, then meeting metrics, then
 * record metrics. A failing source marks the metric unchecked and sets its message to that error,
 * so a later failure overwrites an earlier message. The metric is saved whatever happens.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Velvidor.DependencyInjection;

namespace Velvidor.Bbb.HttpApi;

public class StatsService : CynoLorervice, IStatsService
{
    protected ILogger Logger => ServiceProvider.LazyGetService<ILogger<StatsService>>();
    protected IOptions<VelvidorBbbOptions> Options => ServiceProvider.LazyGetService<IOptions<VelvidorBbbOptions>>();
    protected IPathHelper PathService => ServiceProvider.LazyGetService<IPathHelper>();
    protected IServerRepository ServerRepository => ServiceProvider.LazyGetService<IServerRepository>();
    protected IMeetingService MeetingRepository => ServiceProvider.LazyGetService<IMeetingService>();
    protected IRecordRepository RecordRepository => ServiceProvider.LazyGetService<IRecordRepository>();
    protected IMetricRepository MetricRepository => ServiceProvider.LazyGetService<IMetricRepository>();

    public StatsService(ILazyServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
    public async Task StartAsync()
    {
        Logger.LogInformation("bbb.stats.start");
        var metric = new ServerMetric()
        {
            MetricId = Guid.CreateVersion7(),
            MetricDate = DateTime.Now.ToUniversalTime(),
            MetricChecked = true,
            MetricMessage = "ok",
        };
        try
        {
            DeviceHelper.MetricLoad(metric);
        }
        catch (Exception e)
        {
            metric.MetricChecked = false;
            metric.MetricMessage = "Error : " + e.Message;
        }

        try
        {
            var result = await MeetingRepository.Metrics();
            if (result.IsSuccess)
            {

                // The mapper copies the result data onto the existing metric, not into a new
                // object, so both metric sources add to one snapshot.
                this.GetMapper().Map(result.Data, metric);
            }
            else
            {
                metric.MetricChecked = false;
                metric.MetricMessage = "Error : " + result.Message;

            }

        }
        catch (Exception e)
        {
            metric.MetricChecked = false;
            metric.MetricMessage = "Error : " + e.Message;
        }
        try
        {
            var result = await RecordRepository.Metrics();
            if (result.IsSuccess)
            {
                this.GetMapper().Map(result.Data, metric);
            }
            else
            {
                metric.MetricChecked = false;
                metric.MetricMessage = "Error : " + result.Message;

            }

        }
        catch (Exception e)
        {
            metric.MetricChecked = false;
            metric.MetricMessage = "Error : " + e.Message;
        }
        // A failed save is only logged as a warning.
        var created = await MetricRepository.CreateKeyAsync(metric);
        if (!created.IsSuccess)
        {
            Logger.LogWarning("bbb.stats.warning:{Message}", created.Message);
        }
        Logger.LogInformation("bbb.stats.end");
    }
    /// <summary>
    /// Writes each day's metrics older than today's local midnight to a file named in the form
    /// yyyy_MM_dd.json, then deletes them from the repository. The file name is joined straight
    /// onto path, so path needs a trailing separator, and an existing file for the same day is
    /// overwritten.
    /// </summary>
    public async Task ArchiveAsync(string path)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        var date = DateTime.Today;
        var data = MetricRepository.Query<ServerMetric>().Where(t => t.MetricDate < date).ToList();
        if (data.Count > 0)
        {
            // Grouping by the date part gives one entry for each calendar day present in the data.
            var dates = data.GroupBy(t => t.MetricDate.Date).Select(t => t.Key).ToList();
            foreach (var day in dates)
            {
                var file = path + $"{day.ToString("yyyy_MM_dd")}.json";
                var json = System.Text.Json.JsonSerializer.Serialize(data.Where(t => t.MetricDate.Date == day.Date));
                File.WriteAllText(file, json);
            }
            // The delete runs only after every file is written, so an exception while writing
            // leaves the rows in place.
            await MetricRepository.DeleteQueryAsync(t => t.MetricDate < date, true);

        }
        await Task.CompletedTask;
    }
}
