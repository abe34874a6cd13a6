/*
 * Caches values in process in an IMemoryCache under the caller's key unchanged, holding object
 * references rather than serialized copies. Each TryGet reads first; on a miss or a null value it
 * waits on the static CacheLocker semaphore, reads again, calls the loader and stores the result
 * through Set. Because that semaphore is static, loads for all keys across every instance run one
 * at a time. Set records keys in a local set, and Clean copies that set and removes the keys one
 * by one through Remove. Entries get a 24-hour sliding and 72-hour absolute expiry unless a
 * TimeSpan is passed.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Caching.Memory;
using System.Collections.Generic;
using System;
using Microsoft.Extensions.Logging;
using Velvidor.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Velvidor.Caching;

/// <summary>
/// https://docs.microsoft.com/zh-cn/dotnet/api/microsoft.extensions.caching.memory.imemorycache?view=dotnet-plat-ext-7.0
/// https://docs.microsoft.com/zh-cn/dotnet/core/extensions/caching#memory-cache-eviction
/// </summary>
public class MemoryCacheService : ICacheService, IDisposable, ISingletonDependency
{

    public const string LogTemplate = "velvidor.cache.{CacheProvider}.{CacheMethod}:{CacheKey}";
    public const string LogTemplateExpire = "velvidor.cache.{CacheProvider}.{CacheMethod}:{CacheKey}-expire:{CacheExpire}";

    private readonly IMemoryCache Cache;
    public ILogger Logger;

    /// <summary>
    /// Built anew on each read, so the absolute deadline counts from the call: a Set at hour 0
    /// expires by hour 72, or sooner if 24 hours pass without a read.
    /// </summary>
    public MemoryCacheEntryOptions DefaultOptions
    {
        get
        {
            return new MemoryCacheEntryOptions
            {
                // 滑动过期时间
                SlidingExpiration = TimeSpan.FromHours(Sliding),
                AbsoluteExpiration = DateTime.Now.AddHours(Absolute),
                Priority = CacheItemPriority.Normal
            };
        }
    }

    /// <summary>
    /// Sliding and absolute both equal expire, so the absolute deadline ends the entry expire after
    /// the Set, whatever reads happen.
    /// </summary>
    public MemoryCacheEntryOptions Expire(TimeSpan expire)
    {
        return new MemoryCacheEntryOptions
        {
            // 滑动过期时间
            SlidingExpiration = expire,
            AbsoluteExpiration = DateTime.Now.Add(expire),
            Priority = CacheItemPriority.Normal
        };
    }

    /// <summary>
    /// Hours fed into DefaultOptions: 24 sliding, 72 absolute.
    /// </summary>
    readonly int Sliding = 24;
    readonly int Absolute = 72;
    /// <summary>
    /// Keys written through Set; Clean's only record of what to remove.
    /// </summary>
    readonly HashSet<string> Keys = new();
    readonly bool CacheEnable = true;
    public MemoryCacheService(IMemoryCache memoryCache, IOptions<CacheOptions> options, ILogger<ICacheService> logger)
    {
        Logger = logger;
        Cache = memoryCache;
        CacheEnable = options.Value.CacheEnable;
    }

    /// <summary>
    /// TryGetValue&lt;T&gt; yields false when the stored object isn't a T, so a key holding another
    /// type or a stored null both count as absent.
    /// </summary>
    public bool Exists<T>(string key)
    {
        if (CacheEnable)
        {
            if (Cache.TryGetValue(key, out T? value))
            {
                if (value != null)
                    return true;
                else
                    return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Type-agnostic: true for any non-null value under the key.
    /// </summary>
    public bool Exists(string key)
    {
        if (CacheEnable)
        {
            if (Cache.TryGetValue(key, out object? value))
            {
                if (value != null)
                    return true;
                else
                    return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns default on a miss, a type mismatch or a disabled cache.
    /// </summary>
    public T? Get<T>(string key)
    {
        if (CacheEnable)
        {
            Cache.TryGetValue(key, out T? value);
            return value;
        }
        else
            return default;
    }

    /// <summary>
    /// dValue only when lookup fails; a key that stores null returns null, not dValue.
    /// </summary>
    public T? Get<T>(string key, T dValue)
    {
        if (CacheEnable)
        {
            if (!Cache.TryGetValue(key, out T? value))
            {
                return dValue;
            }
            return value;
        }
        else
            return dValue;
    }

    public T? TryGet<T>(string key, string prm, Func<string, T> call, TimeSpan expire)
    {
        if (CacheEnable)
        {
            var found = Cache.TryGetValue(key, out T? entry);
            // A null entry counts as a miss, so a loader returning null reruns on every call.
            if (!found || entry == null)
            {
                // Static lock: a slow loader for one key blocks loads for every other key in the
                // process.
                CacheLocker._lock.Wait();
                try
                {
                    Logger.LogDebug(LogTemplate, "memory", "get", key);
                    // Reading again inside the lock keeps a value another thread just stored from
                    // being loaded a second time.
                    found = Cache.TryGetValue(key, out entry);
                    if (!found || entry == null)
                    {
                        // A throwing loader is logged and rethrown; finally still releases the
                        // shared lock so other loads aren't stuck.
                        entry = call(prm);
                        // Set catches its own errors, so the entry is returned even if storing it
                        // failed.
                        this.Set(key, entry, expire);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, LogTemplate, "memory", "get", key);
                    throw;
                }
                finally
                {
                    CacheLocker._lock.Release();
                }
            }
            return entry;
        }
        else
            return call(prm);
    }

    public T? TryGet<T>(string key, string prm, Func<string, T> call)
    {
        if (CacheEnable)
        {
            var found = Cache.TryGetValue(key, out T? entry);
            if (!found || entry == null)
            {
                CacheLocker._lock.Wait();
                try
                {
                    Logger.LogDebug(LogTemplate, "memory", "get", key);
                    found = Cache.TryGetValue(key, out entry);
                    if (!found || entry == null)
                    {
                        entry = call(prm);
                        // No expire given, so Set applies DefaultOptions (24 hours sliding, 72
                        // hours absolute).
                        this.Set(key, entry);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, LogTemplate, "memory", "get", key);
                    throw;
                }
                finally
                {
                    CacheLocker._lock.Release();
                }
            }
            return entry;
        }
        else
            return call(prm);
    }

    public T? TryGet<T>(string key, Func<T> call, TimeSpan expire)
    {
        if (CacheEnable)
        {
            var found = Cache.TryGetValue(key, out T? entry);
            if (!found || entry == null)
            {
                CacheLocker._lock.Wait();
                try
                {
                    Logger.LogDebug(LogTemplate, "memory", "get", key);
                    found = Cache.TryGetValue(key, out entry);
                    if (!found || entry == null)
                    {
                        entry = call();
                        this.Set(key, entry, expire);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, LogTemplate, "memory", "get", key);
                    throw;
                }
                finally
                {
                    CacheLocker._lock.Release();
                }
            }
            return entry;
        }
        else
            return call();
    }

    public T? TryGet<T>(string key, Func<T> call)
    {
        if (CacheEnable)
        {
            var found = Cache.TryGetValue(key, out T? entry);
            if (!found || entry == null)
            {
                CacheLocker._lock.Wait();
                try
                {
                    // Logs the miss at Information level, unlike the other overloads.
                    Logger.LogInformation(LogTemplate, "memory", "get", key);
                    found = Cache.TryGetValue(key, out entry);
                    if (!found || entry == null)
                    {
                        entry = call();
                        this.Set(key, entry);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, LogTemplate, "memory", "get", key);
                    throw;
                }
                finally
                {
                    CacheLocker._lock.Release();
                }
            }
            return entry;
        }
        else
            return call();
    }

    public void Set<T>(string key, T value)
    {
        if (CacheEnable)
        {
            try
            {
                if (!Keys.Contains(key))
                    Keys.Add(key);
                // The key is tracked before Cache.Set, so if Set throws, Keys can still name an
                // entry that was never stored.
                Cache.Set(key, value, DefaultOptions);
                // Reads DefaultOptions again only for the log; its sliding value is 24 hours
                // either way.
                Logger.LogDebug(LogTemplateExpire, "memory", "set", key, DefaultOptions.SlidingExpiration);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, LogTemplateExpire, "memory", "set", key, DefaultOptions.SlidingExpiration);
            }
        }
    }

    public void Set<T>(string key, T value, TimeSpan expire)
    {
        if (CacheEnable)
        {
            try
            {
                if (!Keys.Contains(key))
                    Keys.Add(key);
                Cache.Set(key, value, Expire(expire));
                Logger.LogDebug(LogTemplateExpire, "memory", "set", key, expire);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, LogTemplateExpire, "memory", "set", key, expire);
            }
        }
    }

    public void Remove(string key)
    {
        if (CacheEnable)
        {
            try
            {
                // Removes from the memory cache even when the key was never recorded in Keys.
                if (Keys.Contains(key))
                    Keys.Remove(key);
                Cache.Remove(key);
                Logger.LogDebug(LogTemplate, "memory", "remove", key);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, LogTemplate, "memory", "remove", key);
            }
        }
    }
    /// <summary>
    /// 缓存清理
    /// </summary>
    public void Clean()
    {
        // Unlike the other members, this skips the CacheEnable check; when caching is off, Remove
        // does nothing anyway.
        try
        {
            Logger.LogDebug(LogTemplate, "memory", "clean", "all");
            // Iterates a copy because Remove deletes from Keys during the loop, which would break
            // an enumerator over the live set.
            foreach (var key in new List<string>(Keys))
            {
                this.Remove(key);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, LogTemplate, "memory", "clean", "all");
        }
    }

    public void Dispose()
    {
        // Disposes the injected IMemoryCache itself, not just this service's entries.
        Cache.Dispose();
    }

}
