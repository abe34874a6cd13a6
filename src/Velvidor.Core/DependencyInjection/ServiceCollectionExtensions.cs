using System.Reflection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Velvidor.DependencyInjection;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>Helpers the modules call on the service collection while it is being filled.</summary>
public static class VelvidorServiceCollectionExtensions
{
    public static IConfiguration GetConfiguration(this IServiceCollection services)
        => services.GetSingletonInstance<IConfiguration>();

    public static IWebHostEnvironment GetHostingEnvironment(this IServiceCollection services)
        => services.GetSingletonInstance<IWebHostEnvironment>();

    /// <summary>The instance registered for <typeparamref name="T"/>; throws when there is none.</summary>
    public static T GetSingletonInstance<T>(this IServiceCollection services)
        => (T)services.LastOrDefault(d => d.ServiceType == typeof(T) && d.ImplementationInstance != null)?.ImplementationInstance
           ?? throw new InvalidOperationException($"No singleton instance of {typeof(T).FullName} is registered.");

    /// <summary>Resolves a service from what is registered so far.</summary>
    public static T GetRequiredService<T>(this IServiceCollection services)
        => services.BuildServiceProvider().GetRequiredService<T>();

    /// <summary>The accessor of <typeparamref name="T"/>: the one already registered, or a new one.</summary>
    public static IObjectAccessor<T> AddObjectAccessor<T>(this IServiceCollection services)
    {
        if (services.LastOrDefault(d => d.ServiceType == typeof(IObjectAccessor<T>))?.ImplementationInstance is IObjectAccessor<T> registered)
        {
            return registered;
        }
        var accessor = new ObjectAccessor<T>();
        services.AddSingleton<IObjectAccessor<T>>(accessor);
        return accessor;
    }

    /// <summary>Keeps an action for <typeparamref name="T"/> until a module executes it.</summary>
    public static IServiceCollection PreConfigure<T>(this IServiceCollection services, Action<T> configure)
    {
        var actions = services.LastOrDefault(d => d.ServiceType == typeof(List<Action<T>>))?.ImplementationInstance as List<Action<T>>;
        if (actions == null)
        {
            services.AddSingleton(actions = new List<Action<T>>());
        }
        actions.Add(configure);
        return services;
    }

    public static T ExecutePreConfiguredActions<T>(this IServiceCollection services, T value)
    {
        var actions = services.LastOrDefault(d => d.ServiceType == typeof(List<Action<T>>))?.ImplementationInstance as List<Action<T>>;
        actions?.ForEach(action => action(value));
        return value;
    }

    /// <summary>Registers <typeparamref name="TImpl"/> scoped; the repository and the service resolve to the same instance.</summary>
    public static IServiceCollection AddScopedRepository<TService, TRepository, TImpl>(this IServiceCollection services)
        where TService : class where TRepository : class, TService where TImpl : class, TRepository
    {
        services.AddScoped<TImpl>();
        services.AddScoped<TRepository>(sp => sp.GetRequiredService<TImpl>());
        services.AddScoped<TService>(sp => sp.GetRequiredService<TImpl>());
        return services;
    }

    /// <summary>Registers the classes of an assembly marked ISingletonDependency or IScopedDependency, as themselves and their interfaces.</summary>
    public static IServiceCollection AddConventional(this IServiceCollection services, Assembly assembly)
    {
        foreach (var type in assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition))
        {
            var lifetime = typeof(ISingletonDependency).IsAssignableFrom(type) ? ServiceLifetime.Singleton
                : typeof(IScopedDependency).IsAssignableFrom(type) ? ServiceLifetime.Scoped : (ServiceLifetime?)null;
            if (lifetime == null) continue;
            services.TryAdd(new ServiceDescriptor(type, type, lifetime.Value));
            foreach (var contract in type.GetInterfaces().Where(i => i != typeof(ISingletonDependency) && i != typeof(IScopedDependency) && i != typeof(IDisposable)))
            {
                services.TryAdd(new ServiceDescriptor(contract, sp => sp.GetRequiredService(type), lifetime.Value));
            }
        }
        return services;
    }
}
