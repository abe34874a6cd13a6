using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Velvidor.DependencyInjection;

namespace Velvidor;

/// <summary>Starts a web program from its root module.</summary>
public static class WebApp
{
    /// <summary>
    /// Loads the settings files, walks the [DependsOn] tree once in dependency order, runs every
    /// PreServices before any Services, builds the app, runs the data seeders and every OnInit,
    /// maps the endpoints the modules added, then serves.
    /// </summary>
    public static async Task StartAsync<TModule>(string[] args, params string[] configs) where TModule : VelvidorModule
    {
        var builder = WebApplication.CreateBuilder(args);
        foreach (var config in configs)
        {
            builder.Configuration.AddJsonFile(config, optional: false, reloadOnChange: false);
        }
        // Environment and command line keep the last word over the settings files.
        builder.Configuration.AddEnvironmentVariables().AddCommandLine(args);

        var services = builder.Services;
        services.Replace(ServiceDescriptor.Singleton<IConfiguration>(builder.Configuration));
        services.AddScoped<ILazyServiceProvider, LazyServiceProvider>();
        services.AddHttpContextAccessor();
        services.AddSingleton<IVelvidorHostEnvironment>(new VelvidorHostEnvironment());
        var appAccessor = services.AddObjectAccessor<IApplicationBuilder>();

        var modules = Load(typeof(TModule));
        var context = new ServiceContext(services, modules);
        var steps = new List<string>();
        foreach (var module in modules)
        {
            module.Context = context;
            module.PreServices(context);
            steps.Add($"{module.Name}: PreServices");
        }
        var assemblies = new HashSet<Assembly>();
        foreach (var module in modules.Prepend(null))
        {
            var assembly = (module?.GetType() ?? typeof(WebApp)).Assembly;
            if (assemblies.Add(assembly))
            {
                services.AddConventional(assembly);
            }
            if (module == null) continue;
            module.Services(context);
            steps.Add($"{module.Name}: Services");
        }

        var app = builder.Build();
        appAccessor.Value = app;
        var logger = app.Services.GetRequiredService<ILoggerFactory>().CreateLogger(typeof(WebApp));
        steps.ForEach(step => logger.LogInformation("Module {Step}", step));

        using (var scope = app.Services.CreateScope())
        {
            foreach (var seeder in scope.ServiceProvider.GetServices<IDataSeeder>())
            {
                await seeder.SeedAsync(null, false);
            }
        }

        var init = new InitContext(app.Services);
        foreach (var module in modules)
        {
            module.OnInit(init);
            logger.LogInformation("Module {Step}", $"{module.Name}: OnInit");
        }
        app.MapVelvidorEndpoints();
        await app.RunAsync();
    }

    /// <summary>Creates each module of the tree once, dependencies before their dependents.</summary>
    private static List<VelvidorModule> Load(Type root)
    {
        var modules = new List<VelvidorModule>();
        var visited = new HashSet<Type>();
        void Visit(Type type)
        {
            if (!visited.Add(type)) return;
            foreach (var dependency in type.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.Types))
            {
                Visit(dependency);
            }
            modules.Add((VelvidorModule)Activator.CreateInstance(type));
        }
        Visit(root);
        return modules;
    }
}
