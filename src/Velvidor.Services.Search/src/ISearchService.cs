/*
 * Extends ITenantService with listing a SearchIndex, adding a search by type and text that may
 * yield an id, and deleting by id.
 */
using System.Collections.Generic;

namespace Velvidor.Services.Search {
    public interface ISearchService : ITenantService {

        SearchIndex List();
        TResult<int?> Add(string SearchType, string Search);
        TResult Delete(int SearchId);
    }
}
