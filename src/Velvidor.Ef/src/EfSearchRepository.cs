using Microsoft.EntityFrameworkCore;
using Velvidor.DependencyInjection;

namespace Velvidor;

/// <summary>Read repository: the search service plus lookups of the entity and searches into other views.</summary>
public abstract class EfSearchRepository<TDbContext, TEntity, TKey, TView, TSearch>(ILazyServiceProvider serviceProvider)
    : SearchService<TDbContext, TEntity, TKey, TView, TSearch>(serviceProvider)
    where TDbContext : IVelvidorDbContext
    where TEntity : class, new()
    where TView : class, new()
    where TSearch : ISearch, new()
{
    /// <summary>The tracked entity with the key; success with null Data when there is none.</summary>
    public async Task<DataResult<TEntity>> FindEntityAsync(TKey id)
    {
        try
        {
            return DataResult.Success(await FindQuery(Query(), id).FirstOrDefaultAsync(), "Kayıt okundu !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TEntity>(e, "Kayıt okunurken hata oluştu !");
        }
    }

    /// <summary>Searches with this repository's filters (CoreQuery, SearchQuery) into <typeparamref name="TModel"/>, ordered by <paramref name="order"/> unless the search sets one.</summary>
    public Task<SearchResult<TModel>> SearchAsync<TSearchEntity, TModel, TModelSearch>(TModelSearch search, string order)
        where TSearchEntity : TEntity where TModelSearch : TSearch
    {
        search.Prepare(order);
        return SearchAsync<TModel>(search);
    }
}
