/*
 * Wraps an IDistributedCache as a JSON key/value store in which every caller key is stored under a
 * "_" prefix. Reads deserialize the stored string, and the TryGet overloads read through: they
 * check the cache, take a one-permit semaphore, check again, then call the factory and store its
 * result. Set records each prefixed key in a per-instance set, which Clean later walks to remove
 * entries. When CacheEnable in the options is false, reads return defaults or call the factory
 * directly, and Set and Remove do nothing. Entries default to a 24-hour lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Velvidor.Caching.Distributed
{
    public class DistributedCacheService : ICacheService
    {
        private readonly IMemoryCache Memory;
        private readonly IDistributedCache Cache;
        private readonly ILogger Logger;
        /// <summary>
        /// One permit shared by every TryGet overload, so this instance runs at most one factory
        /// call at a time across all keys.
        /// </summary>
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Prefixed keys written through Set on this instance; Clean removes only these.
        /// </summary>
        private readonly HashSet<string> Keys = new HashSet<string>();
        private bool CacheEnable = true;
        /// <summary>
        /// Lifetime used by the overloads that take no TimeSpan.
        /// </summary>
        private TimeSpan DTime = TimeSpan.FromHours(24);
        /// <summary>
        /// CacheEnable is read once here, so later changes to the options are not seen by this
        /// instance.
        /// </summary>
        public DistributedCacheService(IDistributedCache cache,
                                        IMemoryCache memory,
                                        IOptions<CacheOptions> options,
                                        ILogger<ICacheService> logger)
        {
            Memory = memory;
            Cache = cache;
            CacheEnable = options.Value.CacheEnable;
            Logger = logger;
        }
        public bool Exists(string key)
        {
            // A key counts as present when the distributed cache returns any bytes for its
            // prefixed form.
            if (CacheEnable)
                return Cache.Get("_" + key) != null;
            return false;
        }
        public bool Exists<T>(string key)
        {
            if (CacheEnable)
                return Cache.Get("_" + key) != null;
            return false;
        }
        public T? Get<T>(string key)
        {
            if (CacheEnable)
            {
                var res = Cache.GetString("_" + key);
                // A missing or blank string yields default(T) instead of a deserialization
                // attempt.
                if (!string.IsNullOrWhiteSpace(res))
                    return JsonSerializer.Deserialize<T?>(res);
            }
            return default(T);
        }
        public T? Get<T>(string key, T? dValue)
        {
            if (CacheEnable)
            {
                var res = Get<T?>(key);
                // A value is returned only if it is non-null and the key is still present;
                // otherwise dValue is returned.
                if (res != null && Exists(key))
                    return res;
            }
            return dValue;
        }
        public T TryGet<T>(string key, string prm, Func<string, T> call)
        {
            return TryGet(key, prm, call, DTime);
        }
        public T TryGet<T>(string key, string prm, Func<string, T> call, TimeSpan ts)
        {
            if (CacheEnable)
            {
                var res = Get<T?>(key);
                // The first check is taken without the lock. The check is repeated after the lock
                // is acquired, so a caller that waited does not call the factory again once
                // another caller has filled the key.
                if (res == null || !Exists(key))
                {
                    _lock.Wait();
                    try
                    {
                        res = Get<T?>(key);
                        if (res == null || !Exists(key))
                        {
                            Logger.Log(LogLevel.Information, "velvidor.cache.distributed.tryget:{0}", key);
                            res = call(prm);
                            // Set logs and swallows its own exceptions, so a failed write still
                            // returns the computed value to the caller.
                            Set(key, res, ts);
                        }
                    }
                    catch (System.Exception e)
                    {
                        // The exception is logged and rethrown; the lock is still released in
                        // finally.
                        Logger.LogError(e, "velvidor.cache.distributed.tryget.error:{0}", key);
                        throw;
                    }
                    finally
                    {
                        // The release is in finally, so a throwing factory does not leave the
                        // semaphore held and block later callers.
                        _lock.Release();
                    }
                }
                return res;
            }
            else
                return call(prm);
        }
        public T TryGet<T>(string key, Func<T> call)
        {
            return TryGet(key, call, DTime);
        }
        public T TryGet<T>(string key, Func<T> call, TimeSpan ts)
        {
            if (CacheEnable)
            {
                var res = Get<T?>(key);
                if (res == null || !Exists(key))
                {
                    _lock.Wait();
                    try
                    {
                        res = Get<T?>(key);
                        if (res == null || !Exists(key))
                        {
                            Logger.Log(LogLevel.Information, "velvidor.cache.distributed.tryget:{0}", key);
                            res = call();
                            Set(key, res, ts);
                        }
                    }
                    catch (System.Exception e)
                    {
                        // The factory's exception is logged with the key and rethrown unchanged.
                        Logger.LogError(e, "velvidor.cache.distributed.tryget.error:{0}", key);
                        throw;
                    }
                    finally
                    {
                        _lock.Release();
                    }
                }
                return res;
            }
            else
                return call();
        }
        public void Set<T>(string key, T value)
        {
            Set(key, value, DTime);
        }
        public void Set<T>(string key, T value, TimeSpan ts)
        {
            if (CacheEnable)
            {
                try
                {
                    Logger.Log(LogLevel.Information, "velvidor.cache.distributed.set:{0}-expire:{1}", key, ts);
                    // The prefixed key is recorded before the write, so Clean also covers keys
                    // whose write later fails.
                    if (!Keys.Contains("_" + key))
                        Keys.Add("_" + key);

                    var DistributedCacheEntryOptions = new DistributedCacheEntryOptions();
                    // Sliding and absolute expiration are both set to ts, so reads cannot extend
                    // an entry past ts after its write. For example, with ts of one hour, an entry
                    // read at 59 minutes is still gone at 60.
                    DistributedCacheEntryOptions.SlidingExpiration = ts;
                    DistributedCacheEntryOptions.AbsoluteExpirationRelativeToNow = ts;
                    var str = JsonSerializer.Serialize(value);
                    Cache.SetString("_" + key, str, DistributedCacheEntryOptions);
                }
                catch (System.Exception e)
                {
                    Logger.LogError(e, "velvidor.cache.distributed.set.error:{0}-expire:{1}", key, ts);
                }
            }
        }
        public void Clean()
        {
            // Keys already deleted through Remove stay in the set and are removed again here, and
            // the set itself is not cleared.
            foreach (var key in Keys)
            {
                Cache.Remove(key);
            }
        }
        public void Remove(string key)
        {
            if (CacheEnable)
            {
                // Uses the same "_" prefix as Set so that it targets the stored entry.
                Cache.Remove("_" + key);
            }
        }
    }
}
