using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor;

/// <summary>
/// A unit of the program: the loader creates each module once, runs every PreServices, then every
/// Services (dependencies first), builds the app and runs every OnInit.
/// </summary>
public abstract class VelvidorModule
{
    public abstract string Name { get; }

    /// <summary>The context of the running Services step, set by the loader.</summary>
    internal ServiceContext Context { get; set; }

    public virtual void PreServices(ServiceContext context) { }

    public virtual void Services(ServiceContext context) { }

    public virtual void OnInit(InitContext context) { }

    protected void Configure<TOptions>(Action<TOptions> configure) where TOptions : class
        => Context.Services.Configure(configure);

    protected void Configure<TOptions>(IConfiguration configuration) where TOptions : class
        => Context.Services.Configure<TOptions>(configuration);

    protected void PreConfigure<TOptions>(Action<TOptions> configure) where TOptions : class
        => Context.Services.PreConfigure(configure);
}

/// <summary>Names a module that must be loaded before the module it marks.</summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class DependsOnAttribute(params Type[] types) : Attribute
{
    public Type[] Types { get; } = types;
}

/// <summary>What a module's PreServices and Services steps work on.</summary>
public class ServiceContext(IServiceCollection services, IReadOnlyList<VelvidorModule> modules)
{
    public IServiceCollection Services { get; } = services;

    /// <summary>The loaded modules, dependencies first.</summary>
    public IReadOnlyList<VelvidorModule> Modules { get; } = modules;
}

/// <summary>What a module's OnInit step works on: the built application's services.</summary>
public class InitContext(IServiceProvider serviceProvider)
{
    public IServiceProvider ServiceProvider { get; } = serviceProvider;
}

/// <summary>Fills a database with the data the program needs; run once at start.</summary>
public interface IDataSeeder
{
    Task SeedAsync(string filePath, bool overwrite);

    Task CleanAsync();
}
