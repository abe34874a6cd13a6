/*
 * Resolves the tenant company for the current request's host and keeps it in the in-memory cache
 * under a per-host key. A first unlocked cache check serves the common case. On a miss, one
 * process-wide semaphore serialises lookups, and the cache is checked again inside it so only one
 * caller runs Tenancy.CompanyFind for a given key. The found company is stored for later requests
 * to the same host.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Velvidor.Caching;
using Velvidor.Extensions.Caching.Abstractions;

namespace Velvidor
{
    /// <summary>
    /// A single static semaphore with count 1, so company lookups for all hosts wait on the same
    /// lock.
    /// </summary>
    public static class DataLocker
    {   
        public static SemaphoreSlim _lock = new SemaphoreSlim(1, 1);        
    }
    
    public partial class TenancyOptionsFactory: ITenancyOptionsFactory
    {
        private readonly Microsoft.Extensions.Logging.ILogger Logger;
        private readonly ITenancyService Tenancy;
        private readonly IMemoryCache Memory;
        private readonly Velvidor.Caching.ICacheService App;
        private readonly IOptions<AppConfiguration> Config;
        private TimeSpan CacheTime = TimeSpan.FromDays(3);
        public IHttpContextAccessor HTA;
            public TenancyOptionsFactory(
            IHttpContextAccessor hta,
            IMemoryCache memory,
            Velvidor.Caching.ICacheService cache, 
            ITenancyService tenancy, 
            IOptions<AppConfiguration> config,
            Microsoft.Extensions.Logging.ILogger<TenancyOptionsFactory> logger)
        {
            Logger = logger;           
            HTA = hta;
            Memory = memory;
            App = cache;
            Tenancy = tenancy;
            Config = config;
        }
        
        public CompanyModel Company
        {
            get
            {
                var host = HTA.HttpContext.Request.Host.Host;
                // One cache entry per host name; for example, host demo uses key company_demo.
                var key = $"company_{host}";
                if (!Memory.TryGetValue(key, out CompanyModel result))
                {
                    DataLocker._lock.Wait();
                    try
                    {
                        // The second check inside the lock returns a company another caller stored
                        // while this one was waiting.
                        if (!Memory.TryGetValue(key, out CompanyModel cacheResult))
                        {
                            Logger.LogWarning("velvidor.tenancy.factory.starting:{0}", key);
                            // The entry is committed to the cache when the using block disposes
                            // it; no expiration is set here.
                            using (var entry = Memory.CreateEntry(key))
                            {
                                result = Tenancy.CompanyFind(host, Config.Value.ClientHost);
                                entry.Value = result;
                                Logger.LogWarning("velvidor.tenancy.factory.started:{0}", key);
                            }
                        }
                        else
                        {
                            return cacheResult;
                        }
                    }
                    catch (Exception err)
                    {
                        // The error is logged and not rethrown, so the getter then returns null
                        // for this request and a later access tries the lookup again.
                        Logger.LogError(err, "velvidor.tenancy.factory.error:{0}", key);
                    }
                    finally
                    {
                        // Released in finally, so an exception never leaves the lock held.
                        DataLocker._lock.Release();
                    }
                }
                return result;
            }
        }
    }
}
