/*
 * Keeps recording rows in an edit repository keyed by RecordId and answers status queries over
 * them. FindKey and FindQuery both use RecordId, and SearchQuery supplies the filters for both the
 * paged SearchAsync and States. Stats and Metrics read only a few columns from every record and do
 * their counting in memory. Changes reads the flagged records first and then clears the flag on
 * exactly those ids in a separate bulk update.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Velvidor.DependencyInjection;


namespace Velvidor.Bbb;

public class RecordRepository(ILazyServiceProvider serviceProvider) : EfEditRepository<BbbContext, Record, string, RecordView, RecordSearch, RecordEdit, RecordEdit>(serviceProvider), IRecordRepository
{
    public override string FindKey(Record entity)
    {
        // This key has to be the same value FindQuery matches on, so that a key taken from an
        // entity finds that entity again.
        return entity.RecordId;
    }

    public override IQueryable<Record> FindQuery(IQueryable<Record> query, string id)
    {
        return query.Where(t => t.RecordId == id);
    }
    /// <summary>
    /// Defaults to the first page of ten with state Init, which applies no state filter.
    /// </summary>
    public async Task<SearchResult<RecordView>> SearchAsync(RecordState state = RecordState.Init, int page = 1, int size = 10)
    {
        // Page and size go into the search unchanged, and the base SearchAsync applies the filters
        // from SearchQuery.
        var search = new RecordSearch() { State = state, PageIndex = page, PageSize = size };
        return await base.SearchAsync(search);
    }
    public override IQueryable<Record> SearchQuery(IQueryable<Record> query, RecordSearch search)
    {
        if (search.SearchText.HasValue())
        {
            // This is a substring match on Name, added only when the search text is set.
            query = query.Where(o => o.Name.Contains(search.SearchText));
        }

        // Init stands for "any state", so Init itself can never be selected on its own.
        if (search.State != RecordState.Init)
        {
            query = query.Where(o => o.State == search.State);
        }

        return query;
    }

    /// <summary>The record's edit model; success with null Data when there is none, so the scan creates it.</summary>
    public override async Task<DataResult<RecordEdit>> EditAsync(string id)
    {
        var result = await base.EditAsync(id);
        // Only a Warning is rewritten, and its message is kept. Errors and successes pass through
        // untouched.
        if (result.Status == ResultStatus.Warning)
        {
            result.OnSuccess(result.Message);
        }
        return result;
    }

    /// <summary>Per state, how many records are in each status.</summary>
    public async Task<DataResult<RecordingStats>> Stats()
    {
        var result = new DataResult<RecordingStats>("recording.stats");
        try
        {
            // Records are grouped in memory by State. For example, Raw/Wait, Raw/Done and
            // Archived/Done give Total 3, then Raw with Total 2, Wait 1 and Done 1, then Archived
            // with Total 1 and Done 1. A status outside the five listed counts only toward its
            // state's Total.
            var list = await Query().Select(t => new { t.State, t.Status }).ToListAsync();
            result.Data = new RecordingStats
            {
                Total = list.Count,
                States = list.GroupBy(t => t.State).Select(s => new StateStats
                {
                    State = s.Key,
                    Total = s.Count(),
                    Wait = s.Count(t => t.Status == StateStatus.Wait),
                    Process = s.Count(t => t.Status == StateStatus.Process),
                    Done = s.Count(t => t.Status == StateStatus.Done),
                    Fail = s.Count(t => t.Status == StateStatus.Fail),
                    NoRecord = s.Count(t => t.Status == StateStatus.NoRecord),
                }).ToList()
            };
            result.OnSuccess();
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }

    /// <summary>The records in one state (Init: in any state), in short form.</summary>
    public async Task<SearchResult<RecordStateView>> States(RecordState state)
    {
        var result = new SearchResult<RecordStateView>("recording.states");
        try
        {
            var query = SearchQuery(Query(), new RecordSearch { State = state });
            result.Items = await query.Select(t => new RecordStateView { RecordId = t.RecordId, MeetingId = t.MeetingId, Name = t.Name, State = t.State, Status = t.Status }).ToListAsync();
            result.TotalCount = result.Items.Count;
            result.OnSuccess();
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }

    /// <summary>The records whose state changed since the last call; their StateChanged flag is cleared.</summary>
    public async Task<SearchResult<RecordView>> Changes()
    {
        var result = new SearchResult<RecordView>("recording.changes");
        try
        {
            // The flagged rows are projected straight to RecordView in the query through the
            // mapper, so no entities are tracked.
            result.Items = await Mapper.ProjectTo<RecordView>(Query().Where(t => t.StateChanged)).ToListAsync();
            result.TotalCount = result.Items.Count;
            var ids = result.Items.Select(t => t.RecordId).ToList();
            // ExecuteUpdateAsync runs one UPDATE in the database and bypasses change tracking. It
            // clears the flag only on the ids just returned, so a record first flagged after the
            // read keeps its flag for the next call.
            await Query().Where(t => ids.Contains(t.RecordId)).ExecuteUpdateAsync(s => s.SetProperty(t => t.StateChanged, false));
            result.OnSuccess();
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }

    /// <summary>Record counts per processing stage, for the server metric.</summary>
    public async Task<DataResult<RecordingMetrics>> Metrics()
    {
        var result = new DataResult<RecordingMetrics>("recording.metrics");
        try
        {
            // Processing and publishing are counted from the Processed and Published status
            // columns, whatever the record's State is. The other counts use State. RecordDeleted
            // is a subset of RecordPublished, so a Published record with PublishedDeleted set is
            // counted in both.
            var list = await Query().Select(t => new { t.State, t.Processed, t.Published, t.PublishedDeleted }).ToListAsync();
            result.Data = new RecordingMetrics
            {
                RecordTotal = list.Count,
                RecordEnded = list.Count(t => t.State == RecordState.Raw),
                RecordRecorded = list.Count(t => t.State == RecordState.Recording),
                RecordArchived = list.Count(t => t.State == RecordState.Archived),
                RecordSanity = list.Count(t => t.State == RecordState.Sanity),
                RecordProcessing = list.Count(t => t.Processed == StateStatus.Process),
                RecordProcessed = list.Count(t => t.State == RecordState.Processed),
                RecordPublishing = list.Count(t => t.Published == StateStatus.Process),
                RecordPublished = list.Count(t => t.State == RecordState.Published),
                RecordDeleted = list.Count(t => t.State == RecordState.Published && t.PublishedDeleted),
            };
            result.OnSuccess();
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }
}
