/*
 * Extends SearchService with a TDetails type argument. Details and DetailsAsync forward to the
 * inherited generic Details<T> and DetailsAsync<T> overloads, with TDetails as the type argument.
 */
using Velvidor.DependencyInjection;

namespace Velvidor;

public abstract class ReadService<TDbContext, TEntity, TKey, TView, TSearch, TDetails>(
    ILazyServiceProvider serviceProvider)
    : SearchService<TDbContext, TEntity, TKey, TView, TSearch>(serviceProvider),
        IDetailsService<TKey, TDetails>
    where TDbContext : IVelvidorDbContext
    where TEntity : class, new()
    where TView : class, new()
    where TSearch : ISearch, new()
{
    public virtual DataResult<TDetails> Details(TKey id) => Details<TDetails>(id);
    public virtual async Task<DataResult<TDetails>> DetailsAsync(TKey id) => await DetailsAsync<TDetails>(id);
}
