/*
 * Stores and queries task results: create, update, save typed items, search as views, and load by
 * Id.
 */
namespace Velvidor.Tasking;

public interface ITaskResultStore
{
    Task<TResult> CreateAsync(TaskResult result);
    Task<TResult> UpdateAsync(TaskResult result);
    Task<TResult> SaveChangesAsync<T>(TaskResult<T> result);
    Task<SearchResult<TaskResultView>> Search(TaskResultSearch search);
    Task<TaskResult<T>> FindMapAsync<T>(Guid id);
}
