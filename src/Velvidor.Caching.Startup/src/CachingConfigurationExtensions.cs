/*
 * Helpers that bind a configuration section both eagerly into a supplied instance and as a
 * registered options binding.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor;

public static class CachingConfigurationExtensions
{
    public static T SectionBind<T>(this IServiceCollection services, IConfiguration configuration, string key, T config) where T : class
    {
        var section = configuration.GetSection(key);
        services.Configure<T>(section);
        // Binds into the caller's instance and returns that same instance.
        configuration.GetSection(key).Bind(config);
        return config;
    }

    public static T SectionBindSingleton<T>(this IServiceCollection services, IConfiguration configuration, string key, T config) where T : class
    {
        var value = services.SectionBind(configuration, key, config);
        // Registers the bound instance itself, so T resolves directly.
        services.AddSingleton(value);
        return value;
    }
}
