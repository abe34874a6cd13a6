namespace Velvidor;

/// <summary>Searches records of one kind.</summary>
public interface ISearchService<TView, TSearch>
{
    Task<SearchResult<TView>> SearchAsync(TSearch search);
}

/// <summary>Reads the details of one record by its key.</summary>
public interface IDetailsService<TKey, TDetails>
{
    Task<DataResult<TDetails>> DetailsAsync(TKey id);
}

/// <summary>Search, view, create, edit, cancel, return, update and delete of one kind of record.</summary>
public interface IEntityService<TSearch, TView, TAdd, TEdit, TKey> : ISearchService<TView, TSearch>
{
    Task<DataResult<TView>> ViewAsync(TKey id);
    Task<DataResult<TKey>> CreateAsync(TAdd model);
    Task<DataResults<TKey>> CreateAllAsync(IEnumerable<TAdd> items);
    Task<DataResult<TEdit>> EditAsync(TKey id);
    Task<TResult> CancelAsync(TKey id);
    Task<TResult> ReturnAsync(TKey id);
    Task<TResult> UpdateAsync(TEdit model);
    Task<TResults> UpdateAllAsync(IEnumerable<TEdit> items);
    Task<TResult> DeleteAsync(TKey id);
    Task<TResults> DeleteAllAsync(IEnumerable<TKey> items);
}

/// <summary>Entity service with a details model.</summary>
public interface IEntityService<TSearch, TView, TAdd, TEdit, TKey, TDetails>
    : IEntityService<TSearch, TView, TAdd, TEdit, TKey>, IDetailsService<TKey, TDetails>
{
}
