/*
 * Wraps an IMemoryCache behind ICacheService, adding an on/off switch, default expiry and
 * load-on-miss helpers. Reads go straight to the cache. The TryGet methods check once without
 * locking, then take the static CacheLocker semaphore and check again; on a miss they call the
 * supplied loader and store its result through Set. Set records each key in Keys so that Clean can
 * later remove every key this instance has written. When the cache is disabled, nothing is stored
 * and loaders run on every call.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Collections.Generic;

namespace Velvidor.Caching.Memory
{
    public class MemoryCacheService : ICacheService, System.IDisposable
    {
        private IMemoryCache Cache;
        public ILogger Logger;
        /// <summary>
        /// Default sliding expiry in hours, used only by DefaultOptions.
        /// </summary>
        private int Sliding = 24;
        /// <summary>
        /// Default absolute lifetime in hours, measured from the time of each Set.
        /// </summary>
        private int Absolute = 72;
        /// <summary>
        /// Keys written through Set on this instance. Clean walks this set, so entries that other
        /// code adds to the shared IMemoryCache are not cleared by it.
        /// </summary>
        private readonly HashSet<string> Keys = new HashSet<string>();
        /// <summary>
        /// Copied from CacheOptions in the constructor. When false, every read misses or returns
        /// the default, writes and removes do nothing, and TryGet calls its loader directly.
        /// </summary>
        private bool CacheEnable = true;
        public MemoryCacheEntryOptions DefaultOptions
        {

          // Built fresh on each read so the absolute expiry is measured from the moment of the
          // Set; with 24 and 72, an entry set at 10:00 expires after 24 idle hours or at 10:00
          // three days later, whichever comes first.
          get  => new MemoryCacheEntryOptions
            {
                SlidingExpiration = System.TimeSpan.FromHours(Sliding),
                AbsoluteExpiration = System.DateTime.Now.AddHours(Absolute),
                Priority = CacheItemPriority.Normal,
            };
        }

        /// <summary>
        /// Uses the same span for sliding and absolute expiry, so the lifetime is fixed. With 10
        /// minutes, an entry set at 10:00 is gone by 10:10 even if it is read at 10:09, because the
        /// absolute limit caps any sliding renewal.
        /// </summary>
        public MemoryCacheEntryOptions Expire(System.TimeSpan expire)
        {
            return new MemoryCacheEntryOptions
            {
                SlidingExpiration = expire,
                AbsoluteExpiration = System.DateTime.Now.Add(expire),
                Priority = CacheItemPriority.Normal,
            };
        }

        public MemoryCacheService(IMemoryCache memoryCache, IOptions<CacheOptions> options, ILogger<ICacheService> logger) 
        { 
            Logger = logger;
            Cache = memoryCache;
            // Read only here, so the switch does not change for the life of the instance.
            CacheEnable=options.Value.CacheEnable;
        }

        public bool Exists<T>(string key)
        {
            if (CacheEnable==false)
                return false;

            // A key that is present but holds null counts as absent, matching the miss test in
            // TryGet.
            if (Cache.TryGetValue(key, out T Content))
                return (Content == null) ? false : true;
            else return false;
        }

        public bool Exists(string key)
        {
            if (CacheEnable == false)
                return false;

            // In this non-generic form, any stored non-null value counts, whatever its type.
            if (Cache.TryGetValue(key, out object Content))
                return (Content == null) ? false : true;
            else return false;
        }

        public T Get<T>(string key)
        {
            if (CacheEnable == false)
                return default(T);

            // The found flag is ignored: a miss yields default(T), so a miss and a stored default
            // value look the same to the caller.
            Cache.TryGetValue(key, out T Content);
            return Content;
        }

        public T Get<T>(string key, T dValue)
        {

            if (CacheEnable == false)
                return dValue;


            // dValue is returned only on a miss; a hit returns the stored value as it is.
            if (Cache.TryGetValue(key, out T Content))
            {
                return Content;
            }
            else return dValue;
        }
        /// <summary>
        /// prm is passed unchanged to the loader. Only the key decides hits, so calls with
        /// different prm values under one key share one entry.
        /// </summary>
        public T TryGet<T>(string key, string prm, System.Func<string, T> call, System.TimeSpan expire)
        {

            if (CacheEnable == false)
                return  call(prm);

            bool Found = Cache.TryGetValue(key, out T Content);
            if (!Found || Content == null)
            {
                // The semaphore is static and shared by every key and every instance, so one slow
                // loader holds up misses on all other keys. The second lookup inside the lock lets
                // callers that waited behind a loader pick up its result instead of loading again.
                CacheLocker._lock.Wait();

                try
                {
                    Logger.LogInformation("velvidor.cache.memory.tryget:{0}", key);
                    Found = Cache.TryGetValue(key, out Content);
                    if (!Found || Content == null)
                    {
                        // If the loader throws, the error is logged and rethrown; nothing is
                        // stored, so the next call retries.
                        Content = call(prm);
                        // A null result is stored but still reads as a miss, so the loader runs
                        // again on the next call.
                        Set<T>(key, Content, expire);
                    }
                }
                catch (System.Exception x)
                {
                    Logger.LogError(x, "velvidor.cache.memory.tryget.error:{0}", key);
                    throw;
                }
                finally
                {
                    // Released in finally so a throwing loader cannot leave the semaphore held and
                    // block all later misses.
                    CacheLocker._lock.Release();
                }

            }
            return Content;
        }

        /// <summary>
        /// Same as the overload above, but stores the result with DefaultOptions instead of a
        /// caller-given expiry.
        /// </summary>
        public T TryGet<T>(string key, string prm, System.Func<string, T> call)
        {

            if (CacheEnable == false)
                return call(prm);

            bool Found = Cache.TryGetValue(key, out T Content);
            if (!Found || Content == null)
            {
                CacheLocker._lock.Wait();

                try
                {
                    Logger.LogInformation("velvidor.cache.memory.tryget:{0}", key);
                    Found = Cache.TryGetValue(key, out Content);
                    if (!Found || Content == null)
                    {
                        Content = call(prm);
                        Set<T>(key, Content);
                    }
                }
                catch (System.Exception x)
                {
                    Logger.LogError(x, "velvidor.cache.memory.tryget.error:{0}", key);
                    throw;
                }
                finally
                {
                    CacheLocker._lock.Release();
                }
            }
            return Content;
        }

        /// <summary>
        /// Takes a parameterless loader and a caller-given expiry; otherwise it matches the prm
        /// overloads.
        /// </summary>
        public T TryGet<T>(string key, System.Func<T> call, System.TimeSpan expire)
        {
            if (CacheEnable == false)
                return call();

            bool Found = Cache.TryGetValue(key, out T Content);
            if (!Found || Content == null)
            {
                CacheLocker._lock.Wait();

                try
                {
                    Logger.LogInformation("velvidor.cache.memory.tryget:{0}", key);
                    Found = Cache.TryGetValue(key, out Content);
                    if (!Found || Content == null)
                    {
                        Content = call();
                        Set<T>(key, Content, expire);
                    }
                }
                catch (System.Exception x)
                {
                    Logger.LogError(x, "velvidor.cache.memory.tryget.error:{0}", key);
                    throw;
                }
                finally
                {
                    CacheLocker._lock.Release();
                }
            }
            return Content;
        }
        /// <summary>
        /// Takes a parameterless loader and stores its result with DefaultOptions.
        /// </summary>
        public T TryGet<T>(string key, System.Func<T> call)
        {

            if (CacheEnable == false)
                return call();

            bool Found = Cache.TryGetValue(key, out T Content);
            if (!Found || Content == null)
            {
                CacheLocker._lock.Wait();

                try
                {
                    Logger.LogInformation("velvidor.cache.memory.tryget:{0}", key);
                    Found = Cache.TryGetValue(key, out Content);
                    if (!Found || Content == null)
                    {
                        Content = call();
                        Set<T>(key, Content);
                    }
                }
                catch (System.Exception x)
                {
                    Logger.LogError(x, "velvidor.cache.memory.tryget.error:{0}", key);
                    throw;
                }
                finally
                {
                    CacheLocker._lock.Release();
                }


            }
            return Content;
        }

        public void Set<T>(string key, T value)
        {
            if (CacheEnable == false)
                return;


            // Cache errors are logged and swallowed, so the caller is not told, and TryGet still
            // returns the loaded value.
            try
            {

                // The key is recorded before the write, so a failed write can still leave it in
                // Keys; Clean then just removes an entry that is not there.
                if (!Keys.Contains(key))
                    Keys.Add(key);


                Cache.Set<T>(key, value, DefaultOptions);

                // DefaultOptions builds a new options object here as well; only its sliding span
                // is logged.
                Logger.LogInformation("velvidor.cache.memory.set:{0}-expire:{1}", key,DefaultOptions.SlidingExpiration);

            }
            catch (System.Exception x)
            {
                Logger.LogError(x, "velvidor.cache.memory.set.error:{0}-expire:{1}", key, DefaultOptions.SlidingExpiration);
            }

        }


        public void Set<T>(string key, T value, System.TimeSpan expire)
        {

            if (CacheEnable == false)
                return;

            try
            {
                if (!Keys.Contains(key))
                    Keys.Add(key);

                Cache.Set<T>(key, value, Expire(expire));
                Logger.LogInformation("velvidor.cache.memory.set:{0}-expire:{1}", key, expire);
            }
            catch (System.Exception x)
            {
                Logger.LogError(x, "velvidor.cache.memory.set.error:{0}-expire:{1}", key, expire);
            }

        }

        public void Remove(string key)
        {
            if (CacheEnable == false)
                return;

            try
            {
                // Keys is updated even if the entry has already expired from the cache on its own.
                if (Keys.Contains(key))
                    Keys.Remove(key);
                Cache.Remove(key);
            }
            catch (System.Exception x)
            {
                Logger.LogError(x, "velvidor.cache.memory.remove:{0}", key);
            }

        }

        public void Clean()
        {
            try
            {
                // Iterates over a copy because Remove deletes from Keys, and changing a HashSet
                // while enumerating it throws.
                foreach (var key in new List<string>(Keys))
                {
                    // Remove returns early when the cache is disabled, leaving Keys untouched.
                    this.Remove(key);
                }

            }
            catch (System.Exception x)
            {
                Logger.LogError(x, "velvidor.cache.memory.clean");
            }

        }


        public void Dispose()
        {
            // Disposes the injected IMemoryCache itself, which affects any other holder of that
            // same instance.
            Cache.Dispose();
        }
    }
}
