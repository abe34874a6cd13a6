/*
 * Declares reads of server metrics for today, for a given day and for the current moment, plus an
 * asynchronous clean operation.
 */
using System.Threading.Tasks;

namespace Velvidor.Bbb
{
    public interface IMetricService
    {
        Task<SearchResult<ServerMetricView>> TodayAsync();
        Task<SearchResult<ServerMetricView>> DayAsync(DateTime day);
        Task<DataResult<ServerMetricView>> CurrentAsync();
        Task<TResult> CleanAsync();
    }
}
