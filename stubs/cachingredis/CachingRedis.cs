// Stand-in for Microsoft.Extensions.Caching.Redis (old 2.0.0): Redis as the distributed cache, through the served
// Microsoft.Extensions.Caching.StackExchangeRedis.
using Microsoft.Extensions.Caching.Redis;

namespace Microsoft.Extensions.Caching.Redis
{
    /// <summary>The Redis server (a StackExchange.Redis configuration string) and the prefix of the cache's keys.</summary>
    public class RedisCacheOptions
    {
        public string Configuration { get; set; }
        public string InstanceName { get; set; }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class RedisCacheServiceCollectionExtensions
    {
        /// <summary>Registers Redis as the <see cref="Microsoft.Extensions.Caching.Distributed.IDistributedCache"/>.</summary>
        public static IServiceCollection AddDistributedRedisCache(this IServiceCollection services, Action<RedisCacheOptions> setupAction)
            => services.AddStackExchangeRedisCache(o =>
            {
                var options = new RedisCacheOptions();
                setupAction(options);
                o.Configuration = options.Configuration;
                o.InstanceName = options.InstanceName;
            });
    }
}
