/*
 * Extends the generic entity service for records, keyed by string with RecordEdit in both edit
 * slots, and adds stats, per-state, change and metrics queries.
 */
using System.Threading.Tasks;

using Velvidor.Bbb;

namespace Velvidor.Bbb
{
    public interface IRecordService : 
        IEntityService<RecordSearch, RecordView, RecordEdit, RecordEdit, string>
    {
        Task<DataResult<RecordingStats>> Stats();

        Task<SearchResult<RecordStateView>> States(RecordState state);

        Task<SearchResult<RecordView>> Changes();

        Task<DataResult<RecordingMetrics>> Metrics();
    }
}
