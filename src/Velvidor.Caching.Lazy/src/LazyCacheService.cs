/*
 * Wraps a LazyCache IAppCache behind ICacheService, adding an on/off switch read from CacheOptions
 * and a set of key names. The TryGet methods compute a value through the supplied delegate on a
 * cache miss and store it with either the one-hour sliding Default or a caller-chosen sliding
 * span, both capped at twelve hours. With caching off, TryGet calls the delegate every time. Set
 * and TryGet record each key in Keys, which Exists and Clean rely on instead of enumerating the
 * cache.
 */
using System;
using System.Collections.Generic;
using LazyCache;
using Velvidor.Caching;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Caching.Memory;

namespace Velvidor.Caching.Lazy
{
    public class LazyCacheService : ICacheService
    {
        IAppCache Cache;
        ILogger Logger;
        /// <summary>
        /// Names added by Set and TryGet; Remove does not take names out of this set.
        /// </summary>
        readonly HashSet<string> Keys = new HashSet<string>();
        bool CacheEnable = true;

        /// <summary>
        /// The switch is read once here, so a later change to the options does not affect this
        /// instance.
        /// </summary>
        public LazyCacheService(IAppCache memoryCache, IOptions<CacheOptions> options, ILogger<ICacheService> logger)
        {
            Cache = memoryCache;
            CacheEnable = options.Value.CacheEnable;
            Logger = logger;
        }

        public bool Exists(string key)
        {
            if (CacheEnable)
            {
                // Answers from the recorded names alone, without looking in the cache.
                return Keys.Contains(key);
            }
            return false;
        }

        public bool Exists<T>(string key)
        {
            if (CacheEnable)
            {
                // A missing value type comes back as its default, so the raw entry is checked too.
                if (Cache.Get<object>(key) != null && Cache.Get<T>(key) != null) { return true; }
            }
            return false;
        }

        public T Get<T>(string key)
        {
            // Ignores the switch and returns default(T) when the key is missing.
            return Cache.Get<T>(key);
        }

        public T Get<T>(string key, T dValue)
        {
            if (CacheEnable)
            {
                T r = Cache.Get<T>(key);
                // For T = int with the key absent, r is 0 and not null, but the object lookup is
                // null, so dValue is returned; a stored 0 is returned as 0.
                if (r != null && Cache.Get<object>(key) != null) { return r; }
            }
            return dValue;
        }

        public T TryGet<T>(string key, Func<T> call)
        {
            if (CacheEnable)
            {
                if (!Keys.Contains(key)) Keys.Add(key);
                // GetOrAdd runs call only when the key has no entry, then stores and returns the
                // result.
                return Cache.GetOrAdd(key, call, Default);
            }
            return call.Invoke();
        }

        public T TryGet<T>(string key, Func<T> call, TimeSpan expire)
        {
            if (CacheEnable)
            {
                if (!Keys.Contains(key)) Keys.Add(key);
                return Cache.GetOrAdd(key, call, Expire(expire));
            }
            return call.Invoke();
        }

        public T TryGet<T>(string key, string prm, Func<string, T> call)
        {
            if (CacheEnable)
            {
                if (!Keys.Contains(key)) Keys.Add(key);
                return Cache.GetOrAdd(key, () => { 
                    // Logged inside the factory, so it appears only on a miss, not on a hit.
                    Logger.Log(LogLevel.Information, "velvidor.cache.lazy.tryget:{0}", key);
                    return call.Invoke(prm); 
                }, Default);
            }
            return call.Invoke(prm);
        }

        public T TryGet<T>(string key, string prm, Func<string, T> call, TimeSpan expire)
        {
            if (CacheEnable)
            {
                if (!Keys.Contains(key)) Keys.Add(key);
                return Cache.GetOrAdd(key, () =>
                {
                    Logger.Log(LogLevel.Information, "velvidor.cache.lazy.tryget:{0}", key);
                    return call.Invoke(prm);
                }, Expire(expire));
            }
            return call.Invoke(prm);
        }

        public void Remove(string key)
        {
            if (CacheEnable)
            {
                Cache.Remove(key);
            }
        }

        public void Clean()
        {
            // Removes each recorded name from the cache; the names stay in Keys.
            foreach (var key in Keys)
            {
                Cache.Remove(key);
            }
        }

        public void Set<T>(string key, T value)
        {
            Logger.Log(LogLevel.Information, "velvidor.cache.lazy.set:{0}", key);
            if (!Keys.Contains(key)) Keys.Add(key);
            // Stores even when the switch is off, unlike Remove.
            Cache.Add(key, value);
        }

        public void Set<T>(string key, T value, TimeSpan expire)
        {
            Logger.Log(LogLevel.Information, "velvidor.cache.lazy.set:{0}", key);
            if (!Keys.Contains(key)) Keys.Add(key);
            Cache.Add(key, value, Expire(expire));
        }

        public MemoryCacheEntryOptions Default
        {
            get
            {
                // An entry read every 30 minutes stays alive past the one-hour slide but still
                // leaves twelve hours after it was stored.
                return new MemoryCacheEntryOptions()
                {
                    SlidingExpiration = TimeSpan.FromHours(1),
                    AbsoluteExpiration = DateTime.Now.AddHours(12),
                    Priority = CacheItemPriority.Normal
                };
            }
        }

        public MemoryCacheEntryOptions Expire(TimeSpan expire)
        {
            // Only the sliding span varies; a span longer than twelve hours has no effect beyond
            // the absolute limit.
            return new MemoryCacheEntryOptions()
            {
                SlidingExpiration = expire,
                AbsoluteExpiration = DateTime.Now.AddHours(12),
                Priority = CacheItemPriority.Normal
            };
        }
    }
}
