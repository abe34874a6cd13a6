/*
 * Gives one entity type a generic data-access layer over an Entity Framework context, with read,
 * search, create, update, cancel, restore and delete operations. Most of these operations return
 * DataResult, TResult or SearchResult objects and turn exceptions into error results rather than
 * throwing. Per-record operations start from Query() and narrow it by key through the subclass's
 * FindQuery. Reads then project to a caller-chosen model with AutoMapper's ProjectTo, while writes
 * load the entity, change it and call SaveChanges. Subclasses must supply FindQuery and FindKey,
 * and may override the search filter, DefaultOrder and the DeleteBegin hook.
 */
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using Velvidor.DependencyInjection;
using Velvidor.Auditing;
using Velvidor.Repositories;

namespace Velvidor;

/// <summary>
/// Entity Framework tabanlı servislerde kullanılacak temel sınıftır.
/// </summary>
/// <typeparam name="TDbContext"></typeparam>
/// <typeparam name="TEntity"></typeparam>
/// <typeparam name="TKey"></typeparam>
public abstract class EfService<TDbContext, TEntity, TKey> : EfService<TDbContext>, IEntityRepository<TKey>
    where TDbContext : IVelvidorDbContext
    where TEntity : class, new()
{
    /// <summary>
    /// Passes the lazy service provider straight to the base class. Beyond DefaultOrder, this class
    /// keeps no state of its own.
    /// </summary>
    public EfService(ILazyServiceProvider serviceProvider) : base(serviceProvider)
    {
    }

    /// <summary>
    /// Sort expression that Search and SearchAsync hand to ISearch.Prepare before counting and
    /// querying. It stays null unless a subclass or caller sets it.
    /// </summary>
    public string DefaultOrder { get; set; }

    /// <summary>
    /// Subclasses narrow the given query to the record with the given key. Details, Edit, View,
    /// Cancel, Return, Update and Delete all depend on it, and each takes only the first row it
    /// yields, so a filter that matches several rows acts on just one of them.
    /// </summary>
    public abstract IQueryable<TEntity> FindQuery(IQueryable<TEntity> query, TKey id);

    /// <summary>
    /// Reads the key back from an entity. Create and CreateAsync call it after the save, so a key
    /// the database assigns on insert is the one that gets returned.
    /// </summary>
    public abstract TKey FindKey(TEntity entity);

    /// <summary>
    /// The default adds nothing, so TotalCount counts every row. Overrides add entity-specific
    /// filters that the TotalCount path uses.
    /// </summary>
    public virtual IQueryable<TEntity> Query<TSearch>(IQueryable<TEntity> query, TSearch search) where TSearch : ISearch => query;

    /// <summary>
    /// Fixes the base generic Query to TEntity. Every call in this class uses the parameterless
    /// form, which passes false for both flags; what those flags change is decided in the base
    /// class.
    /// </summary>
    protected virtual IQueryable<TEntity> Query(bool includeDeleted = false, bool cancelTenant = false) => base.Query<TEntity>(includeDeleted, cancelTenant);

    /// <summary>
    /// Counts through Query(), so any filtering the base query applies also limits this number.
    /// </summary>
    protected virtual int Count() => Query().Count();

    protected virtual Task<int> CountAsync() => Query().CountAsync();

    #region Find

    /// <summary>
    /// Sorguya uyan ilk kaydı döndürür.
    /// </summary>
    /// <returns></returns>
    public TEntity FirstOrDefault()
        => Find<TEntity>();

    /// <summary>
    /// Koşula uyan ilk kaydı döndürür.
    /// </summary>
    /// <param name="predicate"></param>
    /// <returns></returns>
    public TEntity Find(Expression<Func<TEntity, bool>> predicate)
        => Find<TEntity>(predicate);
    #endregion
    #region FindMap
    /// <summary>
    /// Sorguya uyan ilk kaydı döndürür.
    /// </summary>
    /// <typeparam name="TMap"></typeparam>
    /// <param name="expression"></param>
    /// <returns></returns>
    public virtual DataResult<TMap> FindMap<TMap>(LambdaExpression expression)
    {
        // Any failure while building or running the query, including a projection AutoMapper
        // cannot build, comes back as an error DataResult instead of an exception.
        try
        {
            // Where with an untyped LambdaExpression comes from System.Linq.Dynamic.Core. The
            // lambda's parameter is expected to be TEntity so that it applies to this query.
            var model = Query()
                .Where(expression)
                .ProjectTo<TMap>(Mapper.ConfigurationProvider)
                .FirstOrDefault();
            // A null model still counts as success here. Unlike Details, no not-found warning is
            // produced.
            return DataResult.Success(model, "Kayıt okundu !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TMap>(e, "Kayıt okunurken hata oluştu !");
        }
    }

    /// <summary>
    /// Sorguya uyan ilk kaydı döndürür.
    /// </summary>
    /// <typeparam name="TMap"></typeparam>
    /// <param name="expression"></param>
    /// <returns></returns>
    public virtual async Task<DataResult<TMap>> FindMapAsync<TMap>(LambdaExpression expression)
    {
        try
        {
            // Same steps as FindMap, with the first row fetched asynchronously.
            var model = await Query()
                .Where(expression)
                .ProjectTo<TMap>(Mapper.ConfigurationProvider)
                .FirstOrDefaultAsync();
            return DataResult.Success(model, "Kayıt okundu !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TMap>(e, "Kayıt okunurken hata oluştu !");
        }
    }
    #endregion
    #region FirstOrDefault
    /// <summary>
    /// Sorgudaki ilk kaydı döndürür.
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    /// <param name="query"></param>
    /// <returns></returns>
    public virtual DataResult<TModel> FirstOrDefault<TModel>(IQueryable<TEntity> query)
    {
        // Uses the caller's query as given, without Query() or FindQuery, so any base filtering
        // must already be part of it.
        try
        {
            // sonuç listesini al
            var model = query
            .ProjectTo<TModel>(Mapper.ConfigurationProvider)
            .FirstOrDefault();

            // sonucu döndür
            return DataResult.Success(model, "Kayıt okundu !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TModel>(e, "Kayıt okunurken hata oluştu !");
        }
    }

    /// <summary>
    /// Sorgudaki ilk kaydı döndürür.
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    /// <param name="query"></param>
    /// <returns></returns>
    public virtual async Task<DataResult<TModel>> FirstOrDefaultAsync<TModel>(IQueryable<TEntity> query)
    {
        // Same as FirstOrDefault with the read awaited. A null model is still reported as success.
        try
        {
            // sonuç listesini al
            var model = await query
            .ProjectTo<TModel>(Mapper.ConfigurationProvider)
            .FirstOrDefaultAsync();

            // sonucu döndür
            return DataResult.Success(model, "Kayıt okundu !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TModel>(e, "Kayıt okunurken hata oluştu !");
        }
    }
    #endregion
    #region Search
    /// <summary>
    /// Filtreye uyan kayıtları listeler.
    /// </summary>
    /// <typeparam name="TView"></typeparam>
    /// <typeparam name="TSearch"></typeparam>
    /// <param name="query"></param>
    /// <param name="request"></param>
    /// <returns></returns>
    public async Task<SearchResult<TView>> TableSearchAsync<TRequest, TView, TSearch>(IQueryable<TEntity> query, TRequest request) where TSearch : ISearch
    {
        // düzgün search nesnesi oluştır
        var search = Mapper.Map<TSearch>(request);

        // veri tabanı sorgulamasını yap
        return await SearchAsync<TSearch, TView>(query, search);
    }

    /// <summary>
    /// Filtreye uyan kayıtları senkron olarak listeler.
    /// </summary>
    /// <typeparam name="TView"></typeparam>
    /// <typeparam name="TSearch"></typeparam>
    /// <param name="query"></param>
    /// <param name="search"></param>
    /// <returns></returns>
    public SearchResult<TView> Search<TSearch, TView>(IQueryable<TEntity> query, TSearch search) where TSearch : ISearch
    {
        // Two counts are returned. FilteredCount comes from the incoming query before QuerySearch
        // is applied, and TotalCount comes from Count(search), which starts again from a fresh
        // Query().
        try
        {
            // düzgün search nesnesi oluştur
            search.Prepare(DefaultOrder);

            // This count runs before QuerySearch reshapes the query, so it measures the query as
            // the caller passed it. For example, if the caller's query matches 40 rows and
            // QuerySearch limits it to 10, FilteredCount is 40 while Items holds those 10.
            var filteredCount = query.Count();

            // veri tabanı sorgulamasını yap
            query = query
                .QuerySearch(search);

            // ProjectTo builds the select for TView from the AutoMapper configuration, so the
            // query reads the mapped columns rather than whole entities.
            var items = query
                .ProjectTo<TView>(Mapper.ConfigurationProvider)
                .ToList();

            // IsSuccess and Status are set together. Items is whatever the projection returned,
            // which may be an empty list.
            SearchResult<TView> result = new SearchResult<TView>();
            result.IsSuccess = true;
            result.Status = ResultStatus.Ok;
            // TotalCount does not use the caller's query. It applies the overridable
            // Query<TSearch> filter to a fresh Query(), so with the default override it counts
            // every row Query() returns.
            result.TotalCount = Count(search);
            result.FilteredCount = filteredCount;
            result.Items = items;
            return result;
        }
        catch (Exception e)
        {
            // Any exception, including one from Prepare or from either count, produces
            // SearchResult.SearchError in place of the result built above.
            return SearchResult.SearchError<TView>(e);
        }
    }

    /// <summary>
    /// Filtreye uyan kayıtları asenkron olarak listeler.
    /// </summary>
    /// <typeparam name="TView"></typeparam>
    /// <typeparam name="TSearch"></typeparam>
    /// <param name="query"></param>
    /// <param name="search"></param>
    /// <returns></returns>
    public async Task<SearchResult<TView>> SearchAsync<TSearch, TView>(IQueryable<TEntity> query, TSearch search) where TSearch : ISearch
    {
        // Same flow as Search. Only the item list is fetched asynchronously; both counts still run
        // synchronously.
        try
        {
            // düzgün search nesnesi oluştur
            search.Prepare(DefaultOrder);

            // get filtered count
            var filteredCount = query.Count();

            // veri tabanı sorgulamasını yap
            query = query
                .QuerySearch(search);

            var items = await query
                .ProjectTo<TView>(Mapper.ConfigurationProvider)
                .ToListAsync();

            SearchResult<TView> result = new SearchResult<TView>();
            result.IsSuccess = true;
            result.Status = ResultStatus.Ok;
            result.TotalCount = Count(search);
            result.FilteredCount = filteredCount;
            result.Items = items;
            return result;
        }
        catch (Exception e)
        {
            return SearchResult.SearchError<TView>(e);
        }
    }

    /// <summary>
    /// Veritabanındaki toplam kayıt sayısını verir.
    /// </summary>
    /// <typeparam name="TSearch"></typeparam>
    /// <param name="search"></param>
    /// <returns></returns>
    protected virtual int Count<TSearch>(TSearch search) where TSearch : ISearch
        => Query(Query(), search).Count();
    #endregion
    #region Details
    /// <summary>
    /// Kaydın detayını döndürür.
    /// </summary>
    /// <typeparam name="TDetails"></typeparam>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual DataResult<TDetails> Details<TDetails>(TKey id)
    {
        // Details, Edit and View share one shape: look up by key through FindQuery, project to the
        // requested model, and return a warning when nothing matches.
        try
        {
            // The projection runs as part of the database query, so no TEntity instance is
            // materialized here.
            var model = FindQuery(Query(), id)
               .ProjectTo<TDetails>(Mapper.ConfigurationProvider)
               .FirstOrDefault();
            // Null means no row matched the key. If TDetails is a value type, the model can never
            // be null and the success branch is always taken.
            if (model != null)
                return DataResult.Success(model, "Kayıt okundu !");

            return DataResult.Warning<TDetails>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TDetails>(e, "Kayıt okunurken hata oluştu !");
        }
    }

    /// <summary>
    /// Kaydın detayını döndürür.
    /// </summary>
    /// <typeparam name="TDetails"></typeparam>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual async Task<DataResult<TDetails>> DetailsAsync<TDetails>(TKey id)
    {
        // Same lookup and projection as Details, with the read awaited.
        try
        {
            var model = await FindQuery(Query(), id)
               .ProjectTo<TDetails>(Mapper.ConfigurationProvider)
               .FirstOrDefaultAsync();
            if (model != null)
                return DataResult.Success(model, "Kayıt okundu !");

            return DataResult.Warning<TDetails>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TDetails>(e, "Kayıt okunurken hata oluştu !");
        }
    }
    #endregion
    #region Create

    /// <summary>
    /// Creates the items one at a time through Create, so each item gets its own SaveChanges call.
    /// A failing item is recorded as an error entry, and the loop moves on to the next one.
    /// </summary>
    public virtual DataResults<TKey> CreateAll<TCreate>(IEnumerable<TCreate> items)
    {
        try
        {
            DataResults<TKey> results = new DataResults<TKey>();
            // Create catches its own exceptions. The outer catch therefore only sees failures from
            // enumerating items or building the summary.
            foreach (var item in items)
                results.Results.Add(Create(item));

            // For example, five items of which two fail give countSuccess 3 and countFail 2, and
            // the message reports both numbers.
            var countSuccess = results.Results.Count(t => t.IsSuccess);
            var countFail = results.Results.Count(t => !t.IsSuccess);
            // Both counts are zero only when items was empty, and in that case a warning is set
            // instead.
            if (countSuccess > 0 || countFail > 0)
            {
                // OnSuccess is called whenever any item was attempted. A nonzero failure count
                // only changes the message text.
                if (countFail == 0)
                    results.OnSuccess($"{countSuccess} kayıt eklendi !");
                else
                    results.OnSuccess($"{countSuccess} kayıt eklendi, {countFail} kayıt eklenedi !");
            }
            else
                results.OnWarning("Hiç kayıt eklenmedi!");

            return results;
        }
        catch (Exception e)
        {
            return DataResults<TKey>.ListError(e, "Kayıt eklenirken hata oluştu !");
        }
    }

    /// <summary>
    /// Veri oluşturur.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TCreate"></typeparam>
    /// <param name="model"></param>
    /// <returns></returns>
    public virtual DataResult<TKey> Create<TCreate>(TCreate model)
    {
        // Maps the input model to a new entity, adds it to the context and saves immediately. The
        // key is read only after the save has finished.
        try
        {
            // AutoMapper creates a fresh TEntity from the model, so the mapping configuration
            // decides which fields are filled.
            var entity = Mapper.Map<TCreate, TEntity>(model);
            Db.Add(entity);

            SaveChanges();

            // The warning branch is reached only if the mapper produced null.
            if (entity != null)
                return DataResult.Success(FindKey(entity), "Kayıt eklendi !");

            return DataResult.Warning<TKey>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TKey>(e, "Kayıt eklenirken hata oluştu !");
        }
    }

    /// <summary>
    /// Veri oluşturur.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TCreate"></typeparam>
    /// <param name="model"></param>
    /// <returns></returns>
    public virtual async Task<DataResult<TKey>> CreateAsync<TCreate>(TCreate model)
    {
        // Same steps as Create, with the save awaited.
        try
        {
            var entity = Mapper.Map<TCreate, TEntity>(model);
            Db.Add(entity);

            await SaveChangesAsync();

            if (entity != null)
                return DataResult.Success(FindKey(entity), "Kayıt eklendi !");

            return DataResult.Warning<TKey>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TKey>(e, "Kayıt eklenirken hata oluştu !");
        }
    }
    #endregion
    #region Cancel
    /// <summary>
    /// Kayıt iptal etme işlemi gerçekleştirir.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TKey"></typeparam>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual TResult Cancel(TKey id, Action<TEntity> begin = null)
    {
        // Marks an entity that implements IsCanceled as canceled, stamps canceler fields when it
        // also implements ICancelationAuditedObject, runs the optional begin callback, and saves.
        try
        {
            // Loads the entity itself rather than a projection, so that its properties can be
            // changed and then saved.
            var entity = FindQuery(Query(), id).FirstOrDefault();
            if (entity == null)
                return TResult.Warning("Kayıt bulunamadı !");

            // burada aktiflik kontrolleri sağlanıyor...
            if (entity is IsCanceled isCancel)
            {
                // A second cancel is refused with a warning, which leaves the first canceler and
                // time unchanged.
                if (isCancel.IsCanceled)
                    return TResult.Warning("Kayıt zaten iptal edilmiş !");

                isCancel.IsCanceled = true;
                if (entity is ICancelationAuditedObject canceled)
                {
                    // The audit fields take UserId.Value and UserName from the base class. The
                    // time is local clock time from DateTime.Now, not UTC.
                    canceled.CancelerId = UserId.Value;
                    canceled.CancelerName = UserName;
                    canceled.CancellationTime = DateTime.Now;
                }

                // The callback runs after the flag and audit fields are set and before the save,
                // so any changes it makes are written in the same SaveChanges.
                begin?.Invoke(entity);

                SaveChanges();

                return TResult.Success("Kayıt iptal edildi !");
            }

            // Entities that do not implement IsCanceled cannot be canceled, and nothing is changed
            // or saved.
            return TResult.Warning("Kayıt iptal edilebilir değil !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt iptal edilirken hata oluştu !");
        }
    }

    /// <summary>
    /// Kayıt iptal etme işlemi gerçekleştirir.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TKey"></typeparam>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual async Task<TResult> CancelAsync(TKey id, Action<TEntity> begin = null)
    {
        // Same rules and order as Cancel, with the load and the save awaited.
        try
        {
            var entity = await FindQuery(Query(), id).FirstOrDefaultAsync();
            if (entity == null)
                return TResult.Warning("Kayıt bulunamadı !");

            if (entity is IsCanceled isCancel)
            {
                if (isCancel.IsCanceled)
                    return TResult.Warning("Kayıt zaten iptal edilmiş !");

                isCancel.IsCanceled = true;
                if (entity is ICancelationAuditedObject canceled)
                {
                    canceled.CancelerId = UserId.Value;
                    canceled.CancelerName = UserName;
                    canceled.CancellationTime = DateTime.Now;
                }

                begin?.Invoke(entity);

                await SaveChangesAsync();

                return TResult.Success("Kayıt iptal edildi !");
            }

            return TResult.Warning("Kayıt iptal edilebilir değil !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt iptal edilirken hata oluştu !");
        }
    }
    #endregion
    #region Return
    /// <summary>
    /// Kayıt iptalini geri alma işlemi gerçekleştirir.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TKey"></typeparam>
    /// <param name="entity"></param>
    /// <returns></returns>
    public virtual TResult Return(TKey id, Action<TEntity> begin = null)
    {
        // Undoes either a cancellation or a soft delete. Cancellation is checked first, so an
        // entity implementing both IsCanceled and ISoftDelete is only ever un-canceled here, even
        // when it is also marked deleted.
        try
        {
            // Uses Query() with default flags. Whether a soft-deleted row can be found at all
            // depends on how the base query treats deleted rows.
            var entity = FindQuery(Query(), id).FirstOrDefault();
            if (entity == null)
                return TResult.Warning("Kayıt bulunamadı !");

            // burada aktiflik kontrolleri sağlanıyor...
            if (entity is IsCanceled isCancel)
            {
                // A record that is not canceled is reported as already active and left untouched.
                if (!isCancel.IsCanceled)
                    return TResult.Warning("Kayıt zaten aktif !");

                isCancel.IsCanceled = false;
                if (entity is ICancelationAuditedObject canceled)
                {
                    // Nulling the canceler fields erases who canceled the record and when, rather
                    // than keeping that history.
                    canceled.CancelerId = null;
                    canceled.CancelerName = null;
                    canceled.CancellationTime = null;
                }

                // begin runs after the state is reverted and before the save, so its changes are
                // written along with the revert.
                if (begin != null)
                    begin(entity);

                SaveChanges();

                return TResult.Success("Kayıt geri alındı !");
            }

            // Reached only for entities that do not implement IsCanceled.
            if (entity is ISoftDelete a)
            {
                if (!a.IsDeleted)
                    return TResult.Warning("Kayıt zaten aktif !");

                a.IsDeleted = false;
                if (entity is IDeletionAuditedObject deleted)
                {
                    // The deletion audit fields are cleared the same way as the cancellation ones.
                    deleted.DeleterId = null;
                    deleted.DeleterName = null;
                    deleted.DeletionTime = null;
                }

                if (begin != null)
                    begin(entity);

                SaveChanges();

                return TResult.Success("Kayıt geri alındı !");
            }

            // Entities with neither interface cannot be restored.
            return TResult.Warning("Kayıt geri alınabilir değil !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt geri alınırken hata oluştu !");
        }
    }

    /// <summary>
    /// Kayıt iptalini geri alma işlemi gerçekleştirir.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TKey"></typeparam>
    /// <param name="entity"></param>
    /// <returns></returns>
    public virtual async Task<TResult> ReturnAsync(TKey id, Action<TEntity> begin = null)
    {
        // Same branches and order as Return, with the load and the saves awaited.
        try
        {
            var entity = await FindQuery(Query(), id).FirstOrDefaultAsync();
            if (entity == null)
                return TResult.Warning("Kayıt bulunamadı !");

            if (entity is IsCanceled isCancel)
            {
                if (!isCancel.IsCanceled)
                    return TResult.Warning("Kayıt zaten aktif !");

                isCancel.IsCanceled = false;
                if (entity is ICancelationAuditedObject canceled)
                {
                    canceled.CancelerId = null;
                    canceled.CancelerName = null;
                    canceled.CancellationTime = null;
                }

                if (begin != null)
                    begin(entity);

                await SaveChangesAsync();

                return TResult.Success("Kayıt geri alındı !");
            }

            if (entity is ISoftDelete a)
            {
                if (!a.IsDeleted)
                    return TResult.Warning("Kayıt zaten aktif !");

                a.IsDeleted = false;
                if (entity is IDeletionAuditedObject deleted)
                {
                    deleted.DeleterId = null;
                    deleted.DeleterName = null;
                    deleted.DeletionTime = null;
                }

                if (begin != null)
                    begin(entity);

                await SaveChangesAsync();

                return TResult.Success("Kayıt geri alındı !");
            }

            return TResult.Warning("Kayıt geri alınabilir değil !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt geri alınırken hata oluştu !");
        }
    }
    #endregion
    #region Edit

    /// <summary>
    /// Kaydın düzenleme ekranı için detayını döndürür.
    /// </summary>
    /// <typeparam name="TEdit"></typeparam>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual DataResult<TEdit> Edit<TEdit>(TKey id)
    {
        // Same lookup and projection as Details, with TEdit as the target model.
        try
        {
            var model = FindQuery(Query(), id)
              .ProjectTo<TEdit>(Mapper.ConfigurationProvider)
              .FirstOrDefault();
            if (model != null)
                return DataResult.Success(model, "Kayıt okundu !");

            return DataResult.Warning<TEdit>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TEdit>(e, "Kayıt okunurken hata oluştu !");
        }
    }

    /// <summary>
    /// Kaydın düzenleme ekranı için detayını döndürür.
    /// </summary>
    /// <typeparam name="TEdit"></typeparam>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual async Task<DataResult<TEdit>> EditAsync<TEdit>(TKey id)
    {
        // Same as Edit, with the read awaited.
        try
        {
            var model = await FindQuery(Query(), id)
              .ProjectTo<TEdit>(Mapper.ConfigurationProvider)
              .FirstOrDefaultAsync();
            if (model != null)
                return DataResult.Success(model, "Kayıt okundu !");

            return DataResult.Warning<TEdit>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TEdit>(e, "Kayıt okunurken hata oluştu !");
        }
    }
    #endregion
    #region Update
    /// <summary>
    /// Kaydı günceller.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TUpdate"></typeparam>
    /// <param name="model"></param>
    /// <returns></returns>
    public virtual TResult Update<TUpdate>(TUpdate model, Action<TUpdate, TEntity> map = null)
        where TUpdate : IEdit<TKey>
    {
        // Looks up the entity by model.Key and copies the model onto it, then saves.
        try
        {
            var entity = FindQuery(Query(), model.Key).FirstOrDefault();
            if (entity == null)
                return TResult.Warning("Kayıt bulunamadı !");

            // A supplied map delegate replaces AutoMapper entirely, so it must copy every field
            // that should be persisted. Without one, Mapper.Map writes into the existing entity
            // instance.
            if (map != null)
                map(model, entity);
            else
                Mapper.Map(model, entity);
            SaveChanges();
            return TResult.Success("Kayıt güncellendi !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt güncellenirken hata oluştu !");
        }
    }

    /// <summary>
    /// Kaydı günceller.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TUpdate"></typeparam>
    /// <param name="model"></param>
    /// <returns></returns>
    public virtual async Task<TResult> UpdateAsync<TUpdate>(TUpdate model, Action<TUpdate, TEntity> map = null)
        where TUpdate : IEdit<TKey>
    {
        try
        {
            // Only the save is awaited here; the lookup runs synchronously.
            var entity = FindQuery(Query(), model.Key).FirstOrDefault();
            if (entity == null)
                return TResult.Warning("Kayıt bulunamadı !");

            if (map != null)
                map(model, entity);
            else
                Mapper.Map(model, entity);

            await SaveChangesAsync();
            return TResult.Success("Kayıt güncellendi !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt güncellenirken hata oluştu !");
        }
    }

    /// <summary>
    /// Each item is updated and saved separately through Update. Failures are collected as entries
    /// while the loop keeps going, and an empty sequence yields an empty results list. Unlike
    /// CreateAll, no summary message is set.
    /// </summary>
    public virtual TResults UpdateAll<TUpdate>(IEnumerable<TUpdate> items) where TUpdate : IEdit<TKey>
    {
        TResults results = new TResults();
        foreach (var item in items)
            results.Results.Add(Update(item));

        return results;
    }

    /// <summary>
    /// Each update is awaited in turn, so they run one after another on the same context.
    /// </summary>
    public virtual async Task<TResults> UpdateAllAsync<TUpdate>(IEnumerable<TUpdate> items) where TUpdate : IEdit<TKey>
    {
        TResults results = new TResults();
        foreach (var item in items)
            results.Results.Add(await UpdateAsync(item));

        return results;
    }
    #endregion
    #region Delete
    /// <summary>
    /// Kaydı silmeden önce yapılacak işlemleri gerçekleştirir.
    /// </summary>
    /// <param name="entity"></param>
    public virtual void DeleteBegin(TEntity entity)
    {
    }

    /// <summary>
    /// Kaydı siler.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual TResult Delete(TKey id)
    {
        // Soft-deletes entities that implement ISoftDelete, stamping deletion audit fields when
        // they also implement IDeletionAuditedObject. Any other entity is removed from the
        // context. DeleteBegin runs before the save in both paths.
        try
        {
            var entity = FindQuery(Query(), id).FirstOrDefault();
            if (entity == null)
                return TResult.Warning("Kayıt bulunamadı !");

            // burada silinebilir kontrolleri sağlanıyor...
            if (entity is ISoftDelete _sd)
            {
                // A second soft delete is refused, which keeps the first deleter and time.
                if (_sd.IsDeleted)
                    return TResult.Warning("Kayıt zaten silinmiş !");

                // burada silinmeden önce yapılması gerekenler...
                _sd.IsDeleted = true;
                if (entity is IDeletionAuditedObject deletion)
                {
                    // The deleter fields take UserId.Value and UserName, and the time is local,
                    // from DateTime.Now.
                    deletion.DeleterId = UserId.Value;
                    deletion.DeleterName = UserName;
                    deletion.DeletionTime = DateTime.Now;
                }

                // DeleteBegin sees the entity already flagged and stamped, and any changes an
                // override makes are saved together with the delete.
                DeleteBegin(entity);

                SaveChanges();

                return TResult.Success("Kayıt silindi !");
            }

            // Hard delete: the entity is marked for removal before DeleteBegin runs, and its row
            // is gone once SaveChanges succeeds.
            Db.Remove(entity);

            DeleteBegin(entity);

            SaveChanges();

            return TResult.Success("Kayıt silindi !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt silinirken hata oluştu !");
        }
    }

    /// <summary>
    /// Kaydı asenkron şekilde siler.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual async Task<TResult> DeleteAsync(TKey id)
    {
        // Same branches and order as Delete, with the load and the saves awaited.
        try
        {
            var entity = await FindQuery(Query(), id).FirstOrDefaultAsync();
            if (entity == null)
                return TResult.Warning("Kayıt bulunamadı !");

            // burada silinebilir kontrolleri sağlanıyor...
            if (entity is ISoftDelete _sd)
            {
                if (_sd.IsDeleted)
                    return TResult.Warning("Kayıt zaten silinmiş !");

                // burada silinmeden önce yapılması gerekenler...
                _sd.IsDeleted = true;
                if (entity is IDeletionAuditedObject deletion)
                {
                    deletion.DeleterId = UserId.Value;
                    deletion.DeleterName = UserName;
                    deletion.DeletionTime = DateTime.Now;
                }

                DeleteBegin(entity);

                await SaveChangesAsync();

                return TResult.Success("Kayıt silindi !");
            }

            Db.Remove(entity);

            DeleteBegin(entity);

            await SaveChangesAsync();
            return TResult.Success("Kayıt silindi !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt silinirken hata oluştu !");
        }
    }

    /// <summary>
    /// Kaydı asenkron şekilde siler.
    /// </summary>
    /// <param name="predicate"></param>
    /// <returns></returns>
    public virtual async Task<TResult> DeleteQuery(Expression<Func<TEntity, bool>> predicate)
    {
        // Deletes every row that Query() returns for the predicate, with one save for all of them.
        // Unlike Delete, it also sets the flag and audit stamp again on rows already marked
        // deleted, and it never calls DeleteBegin.
        try
        {
            // ToList loads all matches into memory. With no matches, the method still saves and
            // returns success.
            var entityList = Query().Where(predicate).ToList();

            if (entityList == null)
                return TResult.Warning("Kayıt bulunamadı !");

            // burada silinebilir kontrolleri sağlanıyor...
            if (typeof(TEntity).IsAssignableTo<ISoftDelete>())
            {
                // The interface check is made once for TEntity, so every loaded row takes the
                // soft-delete path together.
                entityList.ForEach(t =>
                {
                    var entity = (t as ISoftDelete);
                    entity.IsDeleted = true;
                    if (entity is IDeletionAuditedObject deletion)
                    {
                        // DateTime.Now is read separately for each row, so rows deleted in one
                        // call can get slightly different deletion times.
                        deletion.DeleterId = UserId.Value;
                        deletion.DeleterName = UserName;
                        deletion.DeletionTime = DateTime.Now;
                    }
                });

                await SaveChangesAsync();

                return TResult.Success("Kayıt silindi !");
            }

            // Types without ISoftDelete are hard-deleted, with the whole range removed in a single
            // SaveChangesAsync.
            Db.RemoveRange(entityList);
            await SaveChangesAsync();
            return TResult.Success("Kayıt silindi !");
        }
        catch (Exception e)
        {
            return TResult.Error(e, "Kayıt silinirken hata oluştu !");
        }
    }

    /// <summary>
    /// Kayıtları siler.
    /// </summary>
    /// <param name="items"></param>
    /// <returns></returns>
    public virtual TResults DeleteAll(IEnumerable<TKey> items)
    {
        // Each key goes through Delete with its own save. A missing or failing key becomes a
        // warning or error entry without stopping the others.
        TResults results = new TResults();
        foreach (var item in items)
            results.Results.Add(Delete(item));

        return results;
    }

    /// <summary>
    /// Kayıtları siler.
    /// </summary>
    /// <param name="items"></param>
    /// <returns></returns>
    public virtual async Task<TResults> DeleteAllAsync(IEnumerable<TKey> items)
    {
        // Deletes are awaited one after another, and results are added in the same order as the
        // keys.
        TResults results = new TResults();
        foreach (var item in items)
            results.Results.Add(await DeleteAsync(item));

        return results;
    }
    #endregion
    #region Check
    /// <summary>
    /// Importable'da ki veri kontrolü.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="importSource"></param>
    /// <param name="importKey"></param>
    /// <returns></returns>
    public virtual async Task<bool> CheckAsync<T>(string importSource, string importKey)
        where T : class, IImportable2
    {
        // Reads Db.Set<T>() directly rather than Query(), so no base filtering applies. There is
        // no catch here, so a query failure reaches the caller as an exception.
        return await Db.Set<T>().AnyAsync(t => t.ImportSource == importSource && t.ImportKey == importKey);
    }
    #endregion
    #region Component
    /// <summary>
    /// Kaydı Component olarak detaylandırır.
    /// </summary>
    /// <typeparam name="TView"></typeparam>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual DataResult<TView> View<TView>(TKey id)
    {
        // Same lookup as Details and Edit, projected to TView.
        try
        {
            var model = FindQuery(Query(), id)
               .ProjectTo<TView>(Mapper.ConfigurationProvider)
               .FirstOrDefault();
            if (model != null)
                return DataResult.Success(model, "Kayıt okundu !");

            return DataResult.Warning<TView>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TView>(e, "Kayıt okunurken hata oluştu !");
        }
    }

    /// <summary>
    /// Kaydı view olarak detaylandırır.
    /// </summary>
    /// <typeparam name="TView"></typeparam>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual async Task<DataResult<TView>> ViewAsync<TView>(TKey id)
    {
        // Same as View, with the read awaited.
        try
        {
            var model = await FindQuery(Query(), id)
               .ProjectTo<TView>(Mapper.ConfigurationProvider)
               .FirstOrDefaultAsync();
            if (model != null)
                return DataResult.Success(model, "Kayıt okundu !");

            return DataResult.Warning<TView>("Kayıt bulunamadı !");
        }
        catch (Exception e)
        {
            return DataResult.Error<TView>(e, "Kayıt okunurken hata oluştu !");
        }
    }
    #endregion

    /// <summary>
    /// Applies the same flag and deletion audit stamp that the soft-delete branch of Delete does,
    /// without saving. The entity must implement ISoftDelete; otherwise the as cast yields null and
    /// setting IsDeleted throws a NullReferenceException.
    /// </summary>
    private void ACDelete(TEntity e)
    {
        // burada silinmeden önce yapılması gerekenler...
        (e as ISoftDelete).IsDeleted = true;
        if (e is IDeletionAuditedObject deletion)
        {
            deletion.DeleterId = UserId.Value;
            deletion.DeleterName = UserName;
            deletion.DeletionTime = DateTime.Now;
        }
    }
}
