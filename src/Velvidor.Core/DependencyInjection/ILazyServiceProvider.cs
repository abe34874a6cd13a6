namespace Velvidor.DependencyInjection;

/// <summary>Resolves services on first use and keeps them for the lifetime of its scope.</summary>
public interface ILazyServiceProvider
{
    T LazyGetRequiredService<T>();

    T LazyGetService<T>();
}

/// <summary>Scoped <see cref="ILazyServiceProvider"/> over the scope's <see cref="IServiceProvider"/>.</summary>
public class LazyServiceProvider(IServiceProvider serviceProvider) : ILazyServiceProvider
{
    private readonly Dictionary<Type, object> cache = new();

    public T LazyGetRequiredService<T>() => (T)Get(typeof(T), true);

    public T LazyGetService<T>() => (T)Get(typeof(T), false);

    private object Get(Type type, bool required)
    {
        lock (cache)
        {
            if (!cache.TryGetValue(type, out var service))
            {
                service = required ? serviceProvider.GetRequiredService(type) : serviceProvider.GetService(type);
                if (service != null) cache[type] = service;
            }
            return service;
        }
    }
}
