/*
 * Caches values in an IDistributedCache as JSON strings, under the caller's key with an underscore
 * prefix. TryGet reads first. On a miss it takes a per-instance semaphore, reads again, calls the
 * loader and stores the result through Set, so concurrent callers on one instance run the loader
 * for a key once. Set records each prefixed key in a local set, and Clean walks that set to remove
 * what this instance wrote. When CacheEnable is false, reads return defaults, TryGet calls the
 * loader directly and writes do nothing.
 */
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;

namespace Velvidor.Caching;

public class DistributedCacheService : ICacheService
{
    public const string LogTemplate = "velvidor.cache.{CacheProvider}.{CacheMethod}:{CacheKey}";
    public const string LogTemplateExpire = "velvidor.cache.{CacheProvider}.{CacheMethod}:{CacheKey}-expire:{CacheExpire}";

    readonly IDistributedCache Cache;
    readonly ILogger Logger;
    /// <summary>
    /// Per instance, so it only coordinates threads sharing this object, not other processes using
    /// the same store.
    /// </summary>
    readonly SemaphoreSlim _lock = new(1, 1);
    /// <summary>
    /// Prefixed keys written through this instance's Set; Clean removes only these, never entries
    /// other processes wrote.
    /// </summary>
    readonly HashSet<string> Keys = new();
    readonly bool CacheEnable = true;
    /// <summary>
    /// Expiry for overloads without a TimeSpan.
    /// </summary>
    readonly TimeSpan DTime = TimeSpan.FromHours(24);

    public DistributedCacheService(IDistributedCache cache, IOptions<CacheOptions> options, ILogger<ICacheService> logger)
    {
        Cache = cache;
        CacheEnable = options.Value.CacheEnable;
        Logger = logger;
    }

    /// <summary>
    /// Tests the prefixed key, so it matches entries written by Set rather than raw keys.
    /// </summary>
    public bool Exists(string key)
    {
        if (CacheEnable)
            return Cache.Get("_" + key) != null;
        else
            return false;
    }

    public bool Exists<T>(string key)
    {
        if (CacheEnable)
            return Cache.Get("_" + key) != null;
        else
            return false;
    }

    public T? Get<T>(string key)
    {
        if (CacheEnable)
        {
            var context = Cache.GetString("_" + key);
            if (!string.IsNullOrWhiteSpace(context))
                return JsonSerializer.Deserialize<T>(context);
        }
        return default;
    }

    /// <summary>
    /// Returns dValue when the stored JSON deserializes to null or the key vanished between the
    /// read and the Exists check.
    /// </summary>
    public T? Get<T>(string key, T dValue)
    {
        if (CacheEnable)
        {
            var context = this.Get<T>(key);
            if (context != null && this.Exists(key))
                return context;
        }
        return dValue;
    }

    public T? TryGet<T>(string key, string prm, Func<string, T> call) => TryGet<T>(key, prm, call, DTime);

    public T? TryGet<T>(string key, string prm, Func<string, T> call, TimeSpan ts)
    {
        if (CacheEnable)
        {
            var entry = this.Get<T>(key);
            // Null results count as a miss, so a loader that returns null runs again on every
            // call.
            if (entry == null || !this.Exists(key))
            {
                // Sync-wait double check: the miss is tested again inside the lock so a value
                // another thread just stored isn't loaded twice.
                _lock.Wait();
                try
                {
                    entry = this.Get<T>(key);
                    if (entry == null || !this.Exists(key))
                    {
                        Logger.LogDebug(LogTemplate, "distributed", "get", key);
                        // Loader exceptions are logged and rethrown, and finally still releases
                        // the lock; nothing is cached for that key.
                        entry = call(prm);
                        // Set swallows its own errors, so the loaded entry is returned even when
                        // storing it failed.
                        this.Set(key, entry, ts);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, LogTemplate, "distributed", "get", key);
                    throw;
                }
                finally
                {
                    _lock.Release();
                }
            }
            return entry;
        }
        else
            return call(prm);
    }

    public T? TryGet<T>(string key, Func<T> call) => TryGet<T>(key, call, DTime);

    public T? TryGet<T>(string key, Func<T> call, TimeSpan ts)
    {
        if (CacheEnable)
        {
            var entry = this.Get<T>(key);
            if (entry == null || !this.Exists(key))
            {
                _lock.Wait();
                try
                {
                    entry = this.Get<T>(key);
                    if (entry == null || !this.Exists(key))
                    {
                        Logger.LogDebug(LogTemplate, "distributed", "get", key);
                        entry = call();
                        this.Set(key, entry, ts);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, LogTemplate, "distributed", "get", key);
                    throw;
                }
                finally
                {
                    _lock.Release();
                }
            }
            return entry;
        }
        else
            return call();
    }

    public void Set<T>(string key, T value) => this.Set(key, value, DTime);

    public void Set<T>(string key, T value, TimeSpan ts)
    {
        if (CacheEnable)
        {
            try
            {
                Logger.LogDebug(LogTemplateExpire, "distributed", "set", key, ts);
                if (!Keys.Contains("_" + key))
                    Keys.Add("_" + key);
                // Both expiries equal ts, so the absolute deadline wins: with DTime an entry ends
                // 24 hours after writing however often it is read.
                var options = new DistributedCacheEntryOptions
                {
                    SlidingExpiration = ts,
                    AbsoluteExpirationRelativeToNow = ts,
                };
                // Serialization errors land in the catch below and are only logged.
                var data = JsonSerializer.Serialize(value);
                Cache.SetString("_" + key, data, options);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, LogTemplateExpire, "distributed", "set.error", key, ts);
            }
        }
    }

    public void Clean()
    {
        if (CacheEnable)
        {
            Logger.LogDebug(LogTemplate, "distributed", "clean", "all");
            // Removes raw prefixed keys straight from the store; Keys itself is left as it is.
            foreach (var key in Keys)
            {
                Cache.Remove(key);
            }
        }
    }

    public void Remove(string key)
    {
        if (CacheEnable)
        {
            try
            {
                // Removes from the store even when the key was never recorded in Keys.
                if (Keys.Contains("_" + key))
                    Keys.Remove("_" + key);
                Cache.Remove("_" + key);
                Logger.LogDebug(LogTemplate, "distributed", "remove", key);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, LogTemplate, "distributed", "remove", key);
            }
        }
    }
}
