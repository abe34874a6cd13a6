/*
 * A DbContext base that stamps tenant and audit fields before saving and registers the tenant and
 * soft-delete query filters. The SaveChanges(bool) and SaveChangesAsync(bool, token) overrides
 * call SaveAudit first. SaveAudit walks every tracked entry and applies each setter in a fixed
 * order. The current tenant and user are resolved through the lazy service provider when they are
 * read, not in the constructor.
 */
using Velvidor.DependencyInjection;
using Velvidor.Security;
using Velvidor.Tenancy;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Velvidor.Auditing;
using Velvidor.Data;
using EntityState = Microsoft.EntityFrameworkCore.EntityState;

namespace Velvidor;

public abstract class VelvidorDbContextBase<TDbContext> : DbContext, IVelvidorDbContext
    where TDbContext : DbContext
{
    private ILazyServiceProvider _serviceProvider;

    public ILazyServiceProvider ServiceProvider => _serviceProvider;

    public ICurrentTenant CurrentTenant => ServiceProvider.LazyGetRequiredService<ICurrentTenant>();

    public ICurrentUser CurrentUser => ServiceProvider.LazyGetRequiredService<ICurrentUser>();

    /// <summary>
    /// Options are resolved as DbContextOptions&lt;TDbContext&gt;, so each subclass passes itself
    /// as TDbContext to pick up its own registration.
    /// </summary>
    public VelvidorDbContextBase(ILazyServiceProvider serviceProvider) :
        base(serviceProvider.LazyGetRequiredService<DbContextOptions<TDbContext>>())
    {
        _serviceProvider = serviceProvider;
    }

    public void SaveAudit()
    {
        // By default, EF Core's ChangeTracker.Entries() detects changes first, so property edits
        // made on tracked entities have already turned their entries into Modified here.
        var entries = ChangeTracker.Entries();

        foreach (var entityEntry in entries)
        {
            // Order matters. Modification stamps and the deletion time are set while a removed
            // entry is still Deleted, and SetDeleter runs last because it turns that entry into
            // Modified. As a result, a removed entity gets a deletion time but no modification
            // stamp.
            SetTenant(entityEntry);
            SetCreationTime(entityEntry);
            SetCreator(entityEntry);
            SetModificationTime(entityEntry);
            SetModifier(entityEntry);
            SetDeletionTime(entityEntry);
            SetDeleter(entityEntry);
        }
    }

    public void SetTenant(EntityEntry entityEntry)
    {
        if (entityEntry.Entity is not IMultiTenant entity) return;

        // Only Added entries are stamped, so a saved entity keeps the tenant id it was created with. The
        // entity must also implement IMultiTenant<int?>, or the cast throws.
        if (entityEntry.State is EntityState.Added)
        {
            ((IMultiTenant<int?>)entity).TenantId = CurrentTenant.Id;
        }
    }

    public void SetCreationTime(EntityEntry entityEntry)
    {
        if (entityEntry.Entity is not IHasCreationTime entity) return;

        if (entityEntry.State is EntityState.Added)
        {
            // DateTime.Now records the server's local time, not UTC; the other time stamps in this
            // class do the same.
            entity.CreationTime = DateTime.Now;
        }
    }

    public void SetCreator(EntityEntry entityEntry)
    {
        if (entityEntry.Entity is not IMayHaveCreator entity) return;

        if (entityEntry.State is EntityState.Added)
        {
            entity.CreatorId = CurrentUser.Id;
            entity.CreatorName = CurrentUser.FullName;
        }
    }

    public void SetModificationTime(EntityEntry entityEntry)
    {
        if (entityEntry.Entity is not IHasModificationTime entity) return;

        // Added is included, so a new entity starts with its modification time set as well as its
        // creation time.
        if (entityEntry.State is EntityState.Added or EntityState.Modified)
        {
            entity.LastModificationTime = DateTime.Now;
        }
    }

    public void SetModifier(EntityEntry entityEntry)
    {
        if (entityEntry.Entity is not IModificationAuditedObject entity) return;

        if (entityEntry.State is EntityState.Added or EntityState.Modified)
        {
            entity.LastModifierId = CurrentUser.Id;
            entity.LastModifierName = CurrentUser.FullName;
        }
    }

    public void SetDeletionTime(EntityEntry entityEntry)
    {
        if (entityEntry.Entity is not IHasDeletionTime entity) return;

        // A soft-deletable entity gets a deletion time when it is removed or its flag is newly
        // set. Other entities get one only when the entry is Deleted.
        if (entityEntry.Entity is ISoftDelete softDelete)
        {
            // For example, a loaded entity whose IsDeleted flag changes from false to true is
            // stamped. An entity added with IsDeleted already true is stamped. An already-deleted
            // entity whose other fields are edited keeps its old time, because IsDeleted is not
            // marked modified.
            if (entityEntry.State is EntityState.Deleted
                || softDelete.IsDeleted && (entityEntry.State is EntityState.Added
                    || entityEntry.Property(nameof(ISoftDelete.IsDeleted)).IsModified))
            {
                entity.DeletionTime = DateTime.Now;
            }
        }
        else if (entityEntry.State is EntityState.Deleted)
        {
            entity.DeletionTime = DateTime.Now;
        }
    }
    
    public void SetDeleter(EntityEntry entityEntry)
    {
        if (entityEntry.Entity is not IDeletionAuditedObject entity) return;

        // This branch covers soft deletion by setting the flag. Only the deleter fields are set
        // here; SetDeletionTime has already stamped the time.
        if (entityEntry.State is EntityState.Modified && entity is ISoftDelete { IsDeleted: true }
            && entityEntry.Property(nameof(ISoftDelete.IsDeleted)).IsModified)
        {
            entity.DeleterId = CurrentUser.Id;
            entity.DeleterName = CurrentUser.FullName;
        }
        else if (entityEntry.State is EntityState.Deleted)
        {
            // A Remove call on a deletion-audited entity becomes a soft delete. The entry is
            // switched to Modified, which makes EF Core mark every property modified and issue an
            // UPDATE instead of a DELETE. The entity must also implement ISoftDelete, or the cast
            // throws.
            entityEntry.State = EntityState.Modified;
            ((ISoftDelete)entity).IsDeleted = true;
            entity.DeleterId = CurrentUser.Id;
            entity.DeleterName = CurrentUser.FullName;
        }
    }

    public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess,
        CancellationToken cancellationToken = new CancellationToken())
    {
        // Stamping runs before the base save, so the stamped values are written in the same save.
        // DbContext's parameterless SaveChanges and its SaveChangesAsync(token) both route to
        // these overloads.
        SaveAudit();
        return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
    }

    public override int SaveChanges(bool acceptAllChangesOnSuccess)
    {
        SaveAudit();
        return base.SaveChanges(acceptAllChangesOnSuccess);
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Registers the tenant and soft-delete filters; the tenant filter reads this context's
        // CurrentTenant.Id each time a query runs, as the model is built once per context type.
        builder.UseIMultiTenant(() => CurrentTenant.Id);
        builder.UseISoftDelete();
    }
}
