/*
 * Provides generic create, update, cancel, return, edit and view operations for one entity type on
 * top of a search service, turning outcomes into result objects instead of letting exceptions
 * escape. Creation sends a model through CreateCheck, which either blocks it, hands back an
 * existing entity to reuse, or lets CreateEntity map a new entity that is added to the context and
 * saved. The batch paths differ: CreateAll and CreateAllAsync save each item on its own, while
 * AddList and AddListAsync stage every item and save once at the end. Update, cancel and return go
 * to the base class, with MapUpdate, CancelBegin and ReturnBegin passed in as overridable hooks.
 */
#nullable disable

using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Velvidor
{
    /// <summary>
    /// TAdd is the creation model, TEdit the edit model carrying a TKey, TView the read model and
    /// TSearch the search criteria. Subclasses customise behaviour by overriding CreateCheck,
    /// CreateEntity, MapUpdate and the Begin hooks rather than the public operations.
    /// </summary>
    public abstract class EntityService<TDbContext, TEntity, TKey, TAdd, TEdit, TView, TSearch>
        : SearchService<TDbContext, TEntity, TKey, TView, TSearch>,
        IEntityService<TSearch, TView, TAdd, TEdit, TKey>
    where TDbContext : IVelvidorDbContext
    where TEntity : class, new()
    where TEdit : IEdit<TKey>
    where TView : class, new()
    where TSearch : ISearch, new()
    {
        public EntityService(Velvidor.DependencyInjection.ILazyServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        /// <summary>
        /// Hata ihtimaline karşı transaction ile değerlendirilmeli
        /// </summary>
        /// <param name="items">Eklenecek kayıtlar</param>
        public virtual DataResults<TKey> CreateAll(IEnumerable<TAdd> items)
        {
            try
            {
                DataResults<TKey> results = new DataResults<TKey>();
                // Create saves each item itself, so items already stored stay stored when a later
                // one fails. Create catches its own exceptions and returns an error result, so one
                // bad item does not stop the loop. A null items sequence throws here and ends up
                // in the outer catch.
                foreach (var item in items)
                    results.Results.Add(this.Create(item));

                var success = results.Results.Count(t => t.IsSuccess);
                var error = results.Results.Count(t => !t.IsSuccess);

                // Example: with 3 items where 2 succeed and 1 fails, success is 2 and error is 1,
                // and the mixed message is still set through OnSuccess. With no items both counts
                // are 0, so only a warning is set.
                if (success > 0 || error > 0)
                {
                    if (error == 0) results.OnSuccess($"{success} kayıt eklendi !");
                    else results.OnSuccess($"{success} kayıt eklendi, {error} kayıt eklenedi !");
                }
                else
                    results.OnWarning($"Hiç kayıt eklenmedi!");

                return results;
            }
            catch (Exception error)
            {
                return DataResults<TKey>.ListError(error, $"Kayıt eklenirken hata oluştu !");
            }
        }

        /// <summary>
        /// Hata ihtimaline karşı transaction ile değerlendirilmeli
        /// </summary>
        /// <param name="items">Eklenecek kayıtlar</param>
        public virtual async Task<DataResults<TKey>> CreateAllAsync(IEnumerable<TAdd> items)
        {
            try
            {
                DataResults<TKey> results = new DataResults<TKey>();
                // Items are awaited one after another, so each insert and its save finish before
                // the next item starts.
                foreach (var item in items)
                    results.Results.Add(await this.CreateAsync(item));

                var success = results.Results.Count(t => t.IsSuccess);
                var error = results.Results.Count(t => !t.IsSuccess);

                if (success > 0 || error > 0)
                {
                    if (error == 0) results.OnSuccess($"{success} kayıt eklendi !");
                    else results.OnSuccess($"{success} kayıt eklendi, {error} kayıt eklenedi !");
                }
                else
                    results.OnWarning($"Hiç kayıt eklenmedi!");

                return results;
            }
            catch (Exception error)
            {
                return DataResults<TKey>.ListError(error, $"Kayıt eklenirken hata oluştu !");
            }
        }

        public virtual DataResult<TKey> Create(TAdd model)
        {
            // Declared outside the try so the catch block can reach the entry added just before a
            // failing save.
            Microsoft.EntityFrameworkCore.ChangeTracking.EntityEntry added = null;
            try
            {
                // CreateCheck decides among three paths. A failure is copied into a TKey result. A
                // success carrying an entity returns that entity's key without inserting anything.
                // A success with null Data inserts a new entity.
                DataResult<TEntity> result = this.CreateCheck(model);
                if (result.IsSuccess)
                {
                    if (result.Data is null)
                    {
                        TEntity entity = this.CreateEntity(model);
                        added = Db.Add(entity);
                        this.SaveChanges();
                        // FindKey runs only after the save, so it sees the entity as it stands
                        // once it has been saved.
                        return entity == null ? DataResult.Warning<TKey>("Kayıt bulunamadı !") : DataResult.Success<TKey>(this.FindKey(entity), "Kayıt eklendi !");
                    }
                    else
                        return DataResult.Success<TKey>(this.FindKey(result.Data), "Kayıt okundu !");
                }
                else
                    return DataResult.Copy<TKey>(result);
            }
            catch (Exception error)
            {
                // The entity of a failed insert leaves the context, so the next save does not send it again.
                if (added != null) added.State = EntityState.Detached;
                return DataResult.Error<TKey>(error, "Kayıt eklenirken hata oluştu !");
            }
        }

        public virtual async Task<DataResult<TKey>> CreateAsync(TAdd model)
        {
            Microsoft.EntityFrameworkCore.ChangeTracking.EntityEntry added = null;
            try
            {
                // Same three-way decision as Create. CreateCheck is still called synchronously
                // here; only the save is awaited.
                DataResult<TEntity> result = this.CreateCheck(model);
                if (result.IsSuccess)
                {
                    if (result.Data is null)
                    {
                        TEntity entity = this.CreateEntity(model);
                        added = Db.Add(entity);
                        await this.SaveChangesAsync();
                        return entity == null ? DataResult.Warning<TKey>("Kayıt bulunamadı !") : DataResult.Success<TKey>(this.FindKey(entity), "Kayıt eklendi !");
                    }
                    else
                        return DataResult.Success<TKey>(this.FindKey(result.Data), "Kayıt okundu !");
                }
                else
                    return DataResult.Copy<TKey>(result);
            }
            catch (Exception error)
            {
                // The entity of a failed insert leaves the context, so the next save does not send it again.
                if (added != null) added.State = EntityState.Detached;
                return DataResult.Error<TKey>(error, "Kayıt eklenirken hata oluştu !");
            }
        }

        /// <summary>
        /// Unlike CreateAll, this returns the entities themselves and writes them all in one save
        /// at the end.
        /// </summary>
        public virtual DataResults<TEntity> AddList(IEnumerable<TAdd> items)
        {
            try
            {
                DataResults<TEntity> results = new DataResults<TEntity>();
                foreach (TAdd item in items)
                {
                    // Passing false only stages the entity. An item that fails inside Add is
                    // recorded as an error result, and the loop continues.
                    DataResult<TEntity> result = this.Add(item, false);
                    results.Results.Add(result);
                }

                // The count is whatever SaveChanges reports, not the number of success results. If
                // the save throws, the catch replaces the whole list, so the per-item results are
                // lost.
                int count = this.SaveChanges();
                // Example: three staged entities with a reported count of 3 give "3 kayıt eklendi
                // !". A count of 0, for instance when every item was blocked or matched an
                // existing entity, gives the warning.
                if (count > 0)
                {
                    results.OnSuccess($"{count} kayıt eklendi !");
                }
                else
                {
                    results.OnWarning($"Hiç kayıt eklenmedi!");
                }

                return results;
            }
            catch (Exception error)
            {
                return DataResults<TEntity>.ListError(error, $"Kayıt eklenirken hata oluştu !");
            }
        }

        public virtual async Task<DataResults<TEntity>> AddListAsync(IEnumerable<TAdd> items)
        {
            try
            {
                DataResults<TEntity> results = new DataResults<TEntity>();
                foreach (TAdd item in items)
                {
                    DataResult<TEntity> result = await this.AddAsync(item, false);
                    results.Results.Add(result);
                }

                // Same single-save pattern as AddList; each AddAsync call is awaited in turn
                // before the next item.
                int count = await this.SaveChangesAsync();
                if (count > 0)
                {
                    results.OnSuccess($"{count} kayıt eklendi !");
                }
                else
                {
                    results.OnWarning($"Hiç kayıt eklenmedi!");
                }

                return results;
            }
            catch (Exception error)
            {
                return DataResults<TEntity>.ListError(error, "Kayıt eklenirken hata oluştu !");
            }
        }

        /// <summary>
        /// With AutoSaveChanges false, the Success result means the entity is tracked but not yet
        /// stored; the caller must save later.
        /// </summary>
        public virtual DataResult<TEntity> Add(TAdd model, bool AutoSaveChanges = true)
        {
            try
            {
                DataResult<TEntity> result = this.CreateCheck(model);
                if (result.IsSuccess)
                {
                    if (result.Data is null)
                    {
                        TEntity entity = this.CreateEntity(model);
                        // A null entity is caught here before Db.Add, so a mapper that returns
                        // null yields a warning instead of an exception.
                        if (entity is null)
                            return DataResult.Warning<TEntity>("Kayıt bulunamadı !");
                        else
                        {
                            Db.Add(entity);
                            if (AutoSaveChanges)
                                this.SaveChanges();
                            return DataResult.Success<TEntity>(entity, "Kayıt eklendi !");
                        }
                    }
                    else
                        return DataResult.Success<TEntity>(result.Data, "Kayıt okundu !");
                }
                else
                    return DataResult.Copy<TEntity>(result);
            }
            catch (Exception err)
            {
                return DataResult.Error<TEntity>(err, "Kayıt eklenirken hata oluştu !");
            }
        }

        public virtual async Task<DataResult<TEntity>> AddAsync(TAdd model, bool AutoSaveChanges = true)
        {
            try
            {
                DataResult<TEntity> result = this.CreateCheck(model);
                if (result.IsSuccess)
                {
                    if (result.Data is null)
                    {
                        TEntity entity = this.CreateEntity(model);
                        if (entity is null)
                            return DataResult.Warning<TEntity>("Kayıt bulunamadı !");
                        else
                        {
                            Db.Add(entity);
                            if (AutoSaveChanges)
                                await this.SaveChangesAsync();
                            return DataResult.Success<TEntity>(entity, "Kayıt eklendi !");
                        }
                    }
                    else
                        return DataResult.Success<TEntity>(result.Data, "Kayıt okundu !");
                }
                else
                    return DataResult.Copy<TEntity>(result);
            }
            catch (Exception error)
            {
                return DataResult.Error<TEntity>(error, "Kayıt eklenirken hata oluştu !");
            }
        }

        /// <summary>
        /// Get-or-create without CreateCheck. The predicate receives a query over the entity set
        /// and the model, and returns a matching entity or null. Only null leads to mapping, adding
        /// and saving a new entity.
        /// </summary>
        public virtual DataResult<TEntity> Add(TAdd model, Func<IQueryable<TEntity>, TAdd, TEntity> predicate)
        {
            try
            {
                TEntity entity = predicate(this.Query<TEntity>(false, false), model);
                if (entity is null)
                {
                    entity = this.CreateEntity(model);
                    Db.Add(entity);
                    this.SaveChanges();
                    return entity == null ? DataResult.Warning<TEntity>("Kayıt bulunamadı !") : DataResult.Success<TEntity>(entity, "Kayıt eklendi !");
                }
                else
                    return DataResult.Success<TEntity>(entity, "Kayıt okundu !");
            }
            catch (Exception error)
            {
                return DataResult.Error<TEntity>(error, "Kayıt eklenirken hata oluştu !");
            }
        }

        public virtual async Task<DataResult<TEntity>> AddAsync(TAdd model, Func<IQueryable<TEntity>, TAdd, TEntity> predicate)
        {
            try
            {
                // The predicate runs synchronously; only the save of a new entity is awaited.
                TEntity entity = predicate(this.Query<TEntity>(false, false), model);
                if (entity is null)
                {
                    entity = this.CreateEntity(model);
                    Db.Add(entity);
                    await this.SaveChangesAsync();
                    return entity == null ? DataResult.Warning<TEntity>("Kayıt bulunamadı !") : DataResult.Success<TEntity>(entity, "Kayıt eklendi !");
                }
                else
                    return DataResult.Success<TEntity>(entity, "Kayıt okundu !");
            }
            catch (Exception error)
            {
                return DataResult.Error<TEntity>(error, "Kayıt eklenirken hata oluştu !");
            }
        }

        /// <summary>
        /// By default every model passes with no existing entity, so every call inserts. Overrides
        /// can return a failure to block the insert, or return an entity to reuse it.
        /// </summary>
        public virtual DataResult<TEntity> CreateCheck(TAdd currency) => DataResult.Success<TEntity>(null, "Ok");
        /// <summary>
        /// Default creation is a straight map from the add model. Override this to build or enrich
        /// the entity in another way.
        /// </summary>
        public virtual TEntity CreateEntity(TAdd model) => Mapper.Map<TAdd, TEntity>(model);
        /// <summary>
        /// Stages any entity type in the context without saving it.
        /// </summary>
        public void Add<T>(T entity) => Db.Add(entity);

        /// <summary>
        /// Copies the edit model's values onto the already loaded entity in place. The base Update
        /// calls it as its mapping step.
        /// </summary>
        public virtual void MapUpdate(TEdit model, TEntity entity) => Mapper.Map<TEdit, TEntity>(model, entity);

        /// <summary>
        /// Empty by default; Return and ReturnAsync hand it to the base class, which decides when
        /// it runs.
        /// </summary>
        public virtual void ReturnBegin(TEntity entity)
        { }

        /// <summary>
        /// Empty by default; Cancel and CancelAsync hand it to the base class, which decides when
        /// it runs.
        /// </summary>
        public virtual void CancelBegin(TEntity entity)
        { }

        /// <summary>
        /// These overloads only bind the overridable hooks, so subclasses change cancel and return
        /// behaviour through the hooks rather than here.
        /// </summary>
        public virtual TResult Cancel(TKey id) => base.Cancel(id, CancelBegin);
        public virtual Task<TResult> CancelAsync(TKey id) => base.CancelAsync(id, CancelBegin);
        public virtual TResult Return(TKey id) => base.Return(id, ReturnBegin);
        public virtual Task<TResult> ReturnAsync(TKey id) => base.ReturnAsync(id, ReturnBegin);
        /// <summary>
        /// Loads the record by key and returns it shaped as the edit model.
        /// </summary>
        public virtual DataResult<TEdit> Edit(TKey id) => base.Edit<TEdit>(id);

        public virtual async Task<DataResult<TEdit>> EditAsync(TKey id) => await base.EditAsync<TEdit>(id);

        /// <summary>
        /// Binds MapUpdate so that overriding it changes how every update path copies values.
        /// </summary>
        public virtual TResult Update(TEdit model) => base.Update<TEdit>(model, MapUpdate);

        public virtual Task<TResult> UpdateAsync(TEdit model) => base.UpdateAsync<TEdit>(model, MapUpdate);

        /// <summary>
        /// Each item goes through the virtual Update on its own, so overrides apply to every item.
        /// No summary message is set, and empty input gives an empty result list.
        /// </summary>
        public virtual TResults UpdateAll(IEnumerable<TEdit> items)
        {
            TResults results = new TResults();
            foreach (TEdit item in items)
                results.Results.Add(Update(item));
            return results;
        }

        public virtual async Task<TResults> UpdateAllAsync(IEnumerable<TEdit> items)
        {
            TResults results = new TResults();
            // Updates run one at a time, each awaited before the next.
            foreach (TEdit item in items)
                results.Results.Add(await UpdateAsync(item));
            return results;
        }

        /// <summary>
        /// Loads the record by key and returns it shaped as the read model.
        /// </summary>
        public virtual DataResult<TView> View(TKey id) => base.View<TView>(id);
        public virtual async Task<DataResult<TView>> ViewAsync(TKey id) => await base.ViewAsync<TView>(id);
    }
}
