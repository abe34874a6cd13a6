namespace Velvidor.DependencyInjection;

/// <summary>Marks a class that the module loader registers as a singleton of its interfaces.</summary>
public interface ISingletonDependency { }

/// <summary>Marks a class that the module loader registers as scoped for its interfaces.</summary>
public interface IScopedDependency { }

/// <summary>Holds a value that is only known after the container is built.</summary>
public interface IObjectAccessor<T>
{
    T Value { get; set; }
}

public class ObjectAccessor<T> : IObjectAccessor<T>
{
    public T Value { get; set; }
}

/// <summary>A service that reaches its dependencies through a lazy service provider.</summary>
public interface ICynoLorervice
{
    ILazyServiceProvider ServiceProvider { get; }
}

/// <summary>Base of services that resolve their dependencies lazily.</summary>
public abstract class CynoLorervice(ILazyServiceProvider serviceProvider) : ICynoLorervice
{
    public ILazyServiceProvider ServiceProvider { get; } = serviceProvider;
}

public static class CynoLorerviceExtensions
{
    public static global::AutoMapper.IMapper GetMapper(this ICynoLorervice service)
        => service.ServiceProvider.LazyGetRequiredService<global::AutoMapper.IMapper>();
}
