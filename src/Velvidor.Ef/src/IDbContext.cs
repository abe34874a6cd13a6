/*
 * Lists the DbContext members that services depend on: SaveChanges, Add, Remove, RemoveRange and
 * Set. A DbContext subclass satisfies the interface through its inherited public methods.
 * IVelvidorDbContext builds on it, and VelvidorDbContextBase implements it this way.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Velvidor;

public interface IDbContext
{
    int SaveChanges();

    int SaveChanges(bool acceptAllChangesOnSuccess);
    
    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);

    Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default);
    
    EntityEntry Add(object entity);
    
    EntityEntry Remove(object entity);

    EntityEntry<TEntity> Remove<TEntity>(TEntity entity) where TEntity : class;
    
    void RemoveRange(IEnumerable<object> entities);
    
    void RemoveRange(params object[] entities);
    
    DbSet<TEntity> Set<TEntity>() where TEntity : class;
    
    DbSet<TEntity> Set<TEntity>(string name) where TEntity : class;
}
