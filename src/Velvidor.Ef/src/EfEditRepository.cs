using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Velvidor.DependencyInjection;

namespace Velvidor;

/// <summary>Edit repository: the entity service plus the entity-level writes the background jobs use.</summary>
public abstract class EfEditRepository<TDbContext, TEntity, TKey, TView, TSearch, TAdd, TEdit>(ILazyServiceProvider serviceProvider)
    : EntityService<TDbContext, TEntity, TKey, TAdd, TEdit, TView, TSearch>(serviceProvider)
    where TDbContext : IVelvidorDbContext
    where TEntity : class, new()
    where TEdit : IEdit<TKey>
    where TView : class, new()
    where TSearch : ISearch, new()
{
    /// <summary>The filtered, tracked query of the entity.</summary>
    public IQueryable<TEntity> Query() => base.Query();

    /// <summary>Adds the model as a new record; the result carries its key.</summary>
    public virtual Task<DataResult<TKey>> CreateKeyAsync(TAdd model) => CreateAsync(model);

    /// <summary>Saves an entity changed in place (tracked or not).</summary>
    public virtual async Task<TResult> UpdateEntityAsync(TEntity entity)
    {
        try
        {
            Db.Set<TEntity>().Update(entity);
            await SaveChangesAsync();
            return TResult.Success("Kayıt güncellendi !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt güncellenirken hata oluştu !");
        }
    }

    /// <summary>
    /// Deletes the matching rows. A hard delete removes them in one statement, deleted or not and
    /// without loading them; otherwise they go through DeleteQuery (soft delete where supported).
    /// </summary>
    public virtual async Task<TResult> DeleteQueryAsync(Expression<Func<TEntity, bool>> predicate, bool hardDelete)
    {
        if (!hardDelete)
            return await DeleteQuery(predicate);
        try
        {
            var count = await Query(true).Where(predicate).ExecuteDeleteAsync();
            return TResult.Success($"{count} kayıt silindi !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt silinirken hata oluştu !");
        }
    }
}
