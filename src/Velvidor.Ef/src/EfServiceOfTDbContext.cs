using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Velvidor.Data;
using Velvidor.DependencyInjection;

namespace Velvidor;

/// <summary>
/// Base of the EF services: the context, the mapper, the current user, and the queries of any
/// entity with the soft-delete and tenant filters applied unless the flags lift them.
/// </summary>
public abstract class EfService<TDbContext>(ILazyServiceProvider serviceProvider) : CynoLorervice(serviceProvider)
    where TDbContext : IVelvidorDbContext
{
    public TDbContext Db => ServiceProvider.LazyGetRequiredService<TDbContext>();

    public IMapper Mapper => ServiceProvider.LazyGetRequiredService<IMapper>();

    public int? UserId => Db.CurrentUser.Id;

    public string UserName => Db.CurrentUser.UserName;

    public int SaveChanges() => Db.SaveChanges();

    public Task<int> SaveChangesAsync() => Db.SaveChangesAsync();

    /// <summary>
    /// The context's model filters stay on by default. Lifting one flag drops the model filters and
    /// applies the other one here, against the current tenant.
    /// </summary>
    public IQueryable<T> Query<T>(bool includeDeleted = false, bool cancelTenant = false) where T : class
    {
        IQueryable<T> query = Db.Set<T>();
        if (!includeDeleted && !cancelTenant)
            return query;
        query = query.IgnoreQueryFilters();
        if (!includeDeleted && typeof(T).IsAssignableTo<ISoftDelete>())
            query = query.Where(e => !((ISoftDelete)e).IsDeleted);
        if (!cancelTenant && typeof(T).IsAssignableTo<IMultiTenant>())
        {
            var tenantId = Db.CurrentTenant.Id;
            query = query.Where(e => ((IMultiTenant)e).TenantId == tenantId);
        }
        return query;
    }

    public T Find<T>() where T : class => Query<T>().FirstOrDefault();

    public T Find<T>(Expression<Func<T, bool>> predicate) where T : class => Query<T>().FirstOrDefault(predicate);

    /// <summary>The first row of the query as <typeparamref name="TView"/>; a warning when there is none.</summary>
    public DataResult<TView> Find<TEntity, TView>(IQueryable<TEntity> query)
    {
        try
        {
            var model = query.ProjectTo<TView>(Mapper.ConfigurationProvider).FirstOrDefault();
            return model != null ? DataResult.Success(model, "Kayıt okundu !") : DataResult.Warning<TView>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TView>(e, "Kayıt okunurken hata oluştu !");
        }
    }

    public async Task<DataResult<TView>> FindAsync<TEntity, TView>(IQueryable<TEntity> query)
    {
        try
        {
            var model = await query.ProjectTo<TView>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
            return model != null ? DataResult.Success(model, "Kayıt okundu !") : DataResult.Warning<TView>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TView>(e, "Kayıt okunurken hata oluştu !");
        }
    }

    /// <summary>The row whose primary key is <paramref name="id"/>, as <typeparamref name="TView"/>.</summary>
    public DataResult<TView> Find<TEntity, TKey, TView>(TKey id) where TEntity : class
        => Find<TEntity, TView>(KeyQuery<TEntity, TKey>(id));

    public Task<DataResult<TView>> FindAsync<TEntity, TKey, TView>(TKey id) where TEntity : class
        => FindAsync<TEntity, TView>(KeyQuery<TEntity, TKey>(id));

    /// <summary>The filtered query narrowed to the row whose (single) primary key equals <paramref name="id"/>.</summary>
    protected IQueryable<TEntity> KeyQuery<TEntity, TKey>(TKey id) where TEntity : class
    {
        var name = Db.Set<TEntity>().EntityType.FindPrimaryKey().Properties[0].Name;
        var entity = Expression.Parameter(typeof(TEntity), "e");
        Expression<Func<TKey>> value = () => id;
        var key = Expression.Call(typeof(EF), nameof(EF.Property), [typeof(TKey)], entity, Expression.Constant(name));
        return Query<TEntity>().Where(Expression.Lambda<Func<TEntity, bool>>(Expression.Equal(key, value.Body), entity));
    }
}

public static class TypeExtensions
{
    public static bool IsAssignableTo<T>(this Type type) => typeof(T).IsAssignableFrom(type);
}
