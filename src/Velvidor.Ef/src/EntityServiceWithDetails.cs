/*
 * Extends the generic EntityService with a TDetails type argument and adds Details and
 * DetailsAsync for that type. Both forward to the base's generic Details<T> and DetailsAsync<T>
 * overloads, with TDetails as the type argument.
 */
using Velvidor.DependencyInjection;

namespace Velvidor;

public abstract class EntityService<TDbContext, TEntity, TKey, TAdd, TEdit, TView, TSearch, TDetails>(
    ILazyServiceProvider serviceProvider)
    : EntityService<TDbContext, TEntity, TKey, TAdd, TEdit, TView, TSearch>(serviceProvider),
        IEntityService<TSearch, TView, TAdd, TEdit, TKey, TDetails>
    where TDbContext : IVelvidorDbContext
    where TEntity : class, new()
    where TEdit : IEdit<TKey>
    where TView : class, new()
    where TSearch : ISearch, new()
{
    public virtual DataResult<TDetails> Details(TKey id) => Details<TDetails>(id);
    public virtual async Task<DataResult<TDetails>> DetailsAsync(TKey id) => await DetailsAsync<TDetails>(id);
}
