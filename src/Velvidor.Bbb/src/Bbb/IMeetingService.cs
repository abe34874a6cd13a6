/*
 * Declares meeting lookups: the inherited search and details-by-string-key operations, plus a
 * search that returns full details, a lookup by external id, a running check and meeting metrics,
 * all asynchronous.
 */
using System.Threading.Tasks;

namespace Velvidor.Bbb
{
    public interface IMeetingService : ISearchService<MeetingView, MeetingSearch>,
        IDetailsService<string, MeetingDetails>
    {
        Task<SearchResult<MeetingDetails>> SearchWithDetailsAsync(MeetingSearch search);
        Task<DataResult<MeetingDetails>> ExternalAsync(string ExternalId);
        Task<DataResult<bool>> IsRunningAsync(string MeetingId);
        Task<DataResult<MeetingMetrics>> Metrics();
    }
}
