/*
 * Builds a fresh service provider for each call from an in-memory CacheOptions section. Each test
 * then checks which ICacheService AddCacheServices picks and how that cache behaves. TryGet
 * returns the stored value, or runs the loader and keeps its result, which the repeat calls with a
 * different loader prove.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Caching;
using Velvidor.Caching.Lazy;

namespace Velvidor.Tests.Libraries;

/// <summary>The cache the apps' AddCacheServices (066) chooses from CacheOptions, each storing and reading back.</summary>
public class CacheTests
{
    private static ICacheService Cache(params (string, string)[] settings)
    {
        // Keys get the CacheOptions: prefix, so ("CacheType", "Memory") becomes
        // CacheOptions:CacheType = Memory.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(settings.ToDictionary(s => "CacheOptions:" + s.Item1, s => s.Item2)).Build();
        var services = new ServiceCollection().AddLogging();
        services.AddCacheServices(configuration);
        // Each call has its own provider, so in-process caches are never shared between calls.
        return services.BuildServiceProvider().GetRequiredService<ICacheService>();
    }

    [Theory]
    [InlineData("Memory", "false", typeof(MemoryCacheService))]
    [InlineData("Lazy", "false", typeof(LazyCacheService))]
    [InlineData("Memory", "true", typeof(DistributedCacheService))]
    public void Cache_options_choose_the_cache(string type, string distributed, Type chosen)
    {
        var cache = Cache(("CacheType", type), ("Distributed", distributed));
        Assert.IsType(chosen, cache);
        Assert.Equal("first", cache.TryGet("answer", () => "first"));
        // The second loader is not used, because "first" is already cached.
        Assert.Equal("first", cache.TryGet("answer", () => "second"));
    }

    [Theory]
    [InlineData("Memory", "false")]
    [InlineData("Lazy", "false")]
    [InlineData("Memory", "true")]
    public void Cache_reads_a_number_it_does_not_hold_as_missing(string type, string distributed)
    {
        var cache = Cache(("CacheType", type), ("Distributed", distributed));
        var key = "velvidor-test-" + Guid.NewGuid();
        // For a key never set, Get returns the given default of 5. The first TryGet then stores 7,
        // and the second keeps it.
        Assert.Equal(5, cache.Get(key, 5));
        Assert.Equal(7, cache.TryGet(key, () => 7));
        Assert.Equal(7, cache.TryGet(key, () => 8));
    }

    [Theory]
    [InlineData("Memory", "false")]
    [InlineData("Memory", "true")]
    public void Cache_passes_on_a_failing_load(string type, string distributed)
    {
        var cache = Cache(("CacheType", type), ("Distributed", distributed));
        // The loader's exception must reach the caller as the same TimeoutException type.
        Assert.Throws<TimeoutException>(() => cache.TryGet<string>("velvidor-test-" + Guid.NewGuid(), () => throw new TimeoutException()));
    }

    [Fact]
    public void Distributed_cache_over_redis_keeps_values_between_services()
    {
        var key = "velvidor-test-" + Guid.NewGuid();
        // This needs a reachable Redis server. InstanceName prefixes every key with
        // velvidor-tests:.
        var settings = new[] { ("Distributed", "true"), ("CacheType", "Redis"), ("RedisOptions:Configuration", "127.0.0.1:6379"), ("RedisOptions:InstanceName", "velvidor-tests:") };
        var writer = Cache(settings);
        Assert.IsType<DistributedCacheService>(writer);
        writer.Set(key, "kept", TimeSpan.FromMinutes(1));
        // A second, separate provider reads the value, so it must have come through Redis.
        Assert.Equal("kept", Cache(settings).Get<string>(key));
        writer.Remove(key);
        // After Remove, a new provider finds nothing and gets null.
        Assert.Null(Cache(settings).Get<string>(key));
    }
}
