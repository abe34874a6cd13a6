/*
 * Registers the application's caching services from the "CacheOptions" configuration section,
 * choosing exactly one singleton ICacheService implementation. The Distributed flag is checked
 * first: when set, CacheType picks the IDistributedCache backend (SQL Server, Redis, or in-process
 * memory) behind DistributedCacheService. Otherwise CacheType Lazy selects LazyCache, and anything
 * else falls back to MemoryCacheService.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor.Caching;

public static class StartupCache
{
    public static void AddCacheServices(this IServiceCollection services, IConfigurationRoot configuration)
    {
        // IMemoryCache is added unconditionally, so it is registered whichever branch below runs.
        services.AddMemoryCache();

        // Bound values are read immediately to decide registrations; SectionBind also registers
        // the section for IOptions<CacheOptions>.
        var option = services.SectionBind(configuration, "CacheOptions", new CacheOptions());

        // Distributed takes precedence over CacheType: for example, Distributed true with
        // CacheType Lazy reaches the final else and gets the distributed memory cache, not
        // LazyCache.
        if (option.Distributed)
        {
            if (option.CacheType == CacheType.Sql)
            {
                // The colon in the key addresses the SqlServerOptions child of the CacheOptions
                // section.
                var sqlOptions = services.SectionBind(configuration, "CacheOptions:SqlServerOptions", new Microsoft.Extensions.Caching.SqlServer.SqlServerCacheOptions());

                if (sqlOptions is not null)
                {
                    // The values bound above are copied into the registered SQL Server cache's
                    // options.
                    services.AddDistributedSqlServerCache(o =>
                    {
                        o.ConnectionString = sqlOptions.ConnectionString;
                        o.SchemaName = sqlOptions.SchemaName;
                        o.TableName = sqlOptions.TableName;
                    });
                }
                else
                {
                    throw new Exception("Sql Cache Options not configured");
                }

            }
            else if (option.CacheType == CacheType.Redis)
            {
                var RedisOptions = services.SectionBind(configuration, "CacheOptions:RedisOptions", new Microsoft.Extensions.Caching.Redis.RedisCacheOptions());

                if (RedisOptions is not null)
                {
                    services.AddDistributedRedisCache(o =>
                    {
                        o.Configuration = RedisOptions.Configuration;
                        o.InstanceName = RedisOptions.InstanceName;
                    });
                }
                else
                {
                    throw new Exception("Redis Cache Options not configured");
                }
            }
            else
            {
                // Any other CacheType with Distributed set uses an in-process IDistributedCache.
                services.AddDistributedMemoryCache();
            }

            // All three distributed backends share the same ICacheService implementation.
            services.AddSingleton<ICacheService, DistributedCacheService>();
        }
        else if (option.CacheType == CacheType.Lazy)
        {
            // The factory runs on first resolution, giving one CachingService for the container's
            // lifetime.
            services.AddSingleton<LazyCache.IAppCache>(_ => new LazyCache.CachingService());
            services.AddSingleton<ICacheService, Lazy.LazyCacheService>();
        }
        else
        {
            services.AddSingleton<ICacheService, MemoryCacheService>();
        }
    }
}
