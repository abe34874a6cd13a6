using System.Linq.Expressions;

namespace Velvidor.Bbb;

/// <summary>Meeting data of BBB's own tables (registered with AddScopedRepository).</summary>
public interface IMeetingRepository : IMeetingService
{
}

/// <summary>The velvidor."Record" rows, as the scan, recording and stats services use them.</summary>
public interface IRecordRepository : IRecordService
{
    Task<DataResult<string>> CreateKeyAsync(RecordEdit model);

    IQueryable<Record> Query();

    Task<TResult> UpdateEntityAsync(Record entity);
}

/// <summary>The velvidor."ServerMetric" rows, as the stats service writes and archives them.</summary>
public interface IMetricRepository : IMetricService
{
    Task<DataResult<Guid>> CreateKeyAsync(ServerMetric model);

    IQueryable<T> Query<T>(bool includeDeleted = false, bool cancelTenant = false) where T : class;

    Task<TResult> DeleteQueryAsync(Expression<Func<ServerMetric, bool>> predicate, bool hardDelete);
}

/// <summary>Named by the stats service; no member of it is used.</summary>
public interface IServerRepository
{
}
