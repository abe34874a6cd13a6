/*
 * Runs entity searches by composing queries. Query() is passed first through CoreQuery, a hook
 * that by default returns its input unchanged, and then through the subclass's SearchQuery filter.
 * The base Search or SearchAsync then turns the result into a SearchResult. The TViewModel
 * overloads follow the same pipeline but let callers choose a different result type than TView.
 */
using Velvidor.DependencyInjection;

namespace Velvidor;

public abstract class SearchService<TDbContext, TEntity, TKey, TView, TSearch>(
    ILazyServiceProvider serviceProvider)
    : EfService<TDbContext, TEntity, TKey>(serviceProvider),
        ISearchService<TView, TSearch>
    where TDbContext : IVelvidorDbContext
    where TEntity : class, new()
    where TView : class, new()
    where TSearch : ISearch, new()
{
    public abstract IQueryable<TEntity> SearchQuery(IQueryable<TEntity> query, TSearch search);
    
    public virtual IQueryable<TEntity> CoreQuery(IQueryable<TEntity> query, TSearch search)
    {
        return query;
    }
    
    /// <summary>
    /// Unlike Search, TableSearch passes Query() directly with the request, so neither CoreQuery
    /// nor SearchQuery is applied to it.
    /// </summary>
    public async Task<SearchResult<TView>> TableSearch<TRequest>(TRequest request) 
        => await TableSearchAsync<TRequest, TView, TSearch>(Query(), request);

    public SearchResult<TView> Search(TSearch search)
    {
        var query = SearchQuery(CoreQuery(Query(), search), search);
        return Search<TSearch, TView>(query, search);
    }

    public async Task<SearchResult<TView>> SearchAsync(TSearch search)
    {
        var query = SearchQuery(CoreQuery(Query(), search), search);
        return await SearchAsync<TSearch, TView>(query, search);
    }
    
    public SearchResult<TViewModel> Search<TViewModel>(TSearch search)
    {
        var query = SearchQuery(CoreQuery(Query(), search), search);
        return Search<TSearch, TViewModel>(query, search);
    }

    public async Task<SearchResult<TViewModel>> SearchAsync<TViewModel>(TSearch search)
    {
        var query = SearchQuery(CoreQuery(Query(), search), search);
        return await SearchAsync<TSearch, TViewModel>(query, search);
    }
}
