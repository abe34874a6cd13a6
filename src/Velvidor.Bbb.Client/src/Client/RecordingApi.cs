/*
 * Refit client for recordings: paged listing by state, statistics, single-record lookup, deletion
 * and per-state views.
 */
namespace Velvidor.Bbb.Client
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Refit;

    public interface RecordingApi
    {
       

        /// <summary>
        /// When omitted, page and size default to 1 and 10, giving the first ten records of that
        /// state.
        /// </summary>
        [Get("/velvidor/recording/list?state={state}&page={page}&size={size}")]
        Task<ApiList<Record>> List(RecordState state, int page=1,int size=10);

        [Get("/velvidor/recording/stats")]
        Task<ApiData<RecordingStats>> Stats();

        [Get("/velvidor/recording/details?RecordId={RecordId}")]
        Task<ApiData<Record>> Details(string RecordId);

        [Get("/velvidor/recording/delete?RecordId={RecordId}")]
        Task<ApiResponse> Delete(string RecordId);

        [Get("/velvidor/recording/states?state={state}")]
        Task<ApiList<RecordStateView>> States(RecordState state);

        /// <summary>
        /// Hits the same route as States, but takes the state as a raw string and reads the reply
        /// as RecordFile items.
        /// </summary>
        [Get("/velvidor/recording/states?state={state}")]
        Task<ApiList<RecordFile>> StateFiles(string state);
    }
}
