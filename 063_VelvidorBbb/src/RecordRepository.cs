using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Velvidor.DependencyInjection;


namespace Velvidor.Bbb;

public class RecordRepository(ILazyServiceProvider serviceProvider) : EfEditRepository<BbbContext, Record, string, RecordView, RecordSearch, RecordEdit, RecordEdit>(serviceProvider), IRecordRepository
{
    public override string FindKey(Record entity)
    {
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
        var search = new RecordSearch() { State = state, PageIndex = page, PageSize = size };
        return await base.SearchAsync(search);
    }
    public override IQueryable<Record> SearchQuery(IQueryable<Record> query, RecordSearch search)
    {
        if (search.SearchText.HasValue())
        {
            query = query.Where(o => o.Name.Contains(search.SearchText));
        }

        // Init stands for "any state", so Init itself can never be selected on its own.
        if (search.State != RecordState.Init)
        {
            query = query.Where(o => o.State == search.State);
        }

        return query;
    }
}
