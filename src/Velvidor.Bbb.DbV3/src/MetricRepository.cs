using Microsoft.EntityFrameworkCore;
using Velvidor.DependencyInjection;

namespace Velvidor.Bbb;

/// <summary>
/// The server metric samples in velvidor."ServerMetric": the stats service adds one per run, the
/// Metric actions read and clean them.
/// </summary>
public class MetricRepository(ILazyServiceProvider serviceProvider) : EfEditRepository<BbbContext, ServerMetric, Guid, ServerMetricView, SearchBase, ServerMetric, ServerMetric>(serviceProvider), IMetricRepository
{
    public override Guid FindKey(ServerMetric entity) => entity.MetricId;

    public override IQueryable<ServerMetric> FindQuery(IQueryable<ServerMetric> query, Guid id) => query.Where(t => t.MetricId == id);

    public override IQueryable<ServerMetric> SearchQuery(IQueryable<ServerMetric> query, SearchBase search) => query;

    /// <summary>The stats service adds the sample itself.</summary>
    public override ServerMetric CreateEntity(ServerMetric model) => model;

    public async Task<SearchResult<ServerMetricView>> TodayAsync() => await DayAsync(DateTime.Today);

    /// <summary>The samples of one local calendar day, oldest first (MetricDate is stored in UTC).</summary>
    public async Task<SearchResult<ServerMetricView>> DayAsync(DateTime day)
    {
        var result = new SearchResult<ServerMetricView>("metric.day");
        try
        {
            var start = day.Date.ToUniversalTime();
            var end = day.Date.AddDays(1).ToUniversalTime();
            var query = Query().Where(t => t.MetricDate >= start && t.MetricDate < end).OrderBy(t => t.MetricDate);
            result.Items = await Mapper.ProjectTo<ServerMetricView>(query).ToListAsync();
            result.TotalCount = result.Items.Count;
            result.OnSuccess();
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }

    /// <summary>The latest sample.</summary>
    public async Task<DataResult<ServerMetricView>> CurrentAsync()
        => await FindAsync<ServerMetric, ServerMetricView>(Query().OrderByDescending(t => t.MetricDate));

    /// <summary>Deletes every sample.</summary>
    public async Task<TResult> CleanAsync()
        => await DeleteQueryAsync(t => true, true);
}
