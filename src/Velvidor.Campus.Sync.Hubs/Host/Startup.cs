using System.IdentityModel.Tokens.Jwt;
using Velvidor.Campus.Sync.Pritavik;
using Velvidor.Campus.Sync.Welnevik;
using Velvidor.Data;
using Velvidor.Extensions.IE;
using Velvidor.Services.Import;

namespace Velvidor.Campus.Sync.Host;

/// <summary>
/// The sync hubs of Galdarel, Zenronia and Welnevik with what they rest on: the campus database (TDb), the sync store and
/// its MongoDB history, the import log and Excel reader, and the university-system client that the tenant's Sync settings name.
/// </summary>
public class Startup : AppStartup<Startup>
{
    public override string Key => "velvidor.campus.sync";
    public override string Version => "1.0.0";

    public Startup(IWebHostEnvironment env, ILoggerFactory factory) : base(env, factory) { }

    /// <summary>appsettings.json (and environment variables) only: the shared settings folders are not used here.</summary>
    public override IConfigurationBuilder Builder(IWebHostEnvironment env, ILoggerFactory factory, params string[] jsonFiles)
    {
        JwtSecurityTokenHandler.DefaultInboundClaimTypeMap.Clear();
        return new ConfigurationBuilder().SetBasePath(env.ContentRootPath).AddJsonFile("appsettings.json", false, true).AddEnvironmentVariables();
    }

    public override void AddDbServices(IServiceCollection services) => services.AddDbServices(Configuration);

    public override void AddTenancyOptions(IServiceCollection services)
    {
        services.AddScoped<ITenancyOptions<SyncOptions>, TenancyOptions<SyncOptions>>();
        services.AddScoped<ITenancyOptions<GaldarelOptions>, TenancyOptions<GaldarelOptions>>();
        services.AddScoped<ITenancyOptions<ZenroniaOptions>, TenancyOptions<ZenroniaOptions>>();
        services.AddScoped<ITenancyOptions<WelnevikOptions>, TenancyOptions<WelnevikOptions>>();
        services.AddScoped<ITenancyOptions<PritavikOptions>, TenancyOptions<PritavikOptions>>();
    }

    public override void AddCustomServices(IServiceCollection services)
    {
        services.AddSignalR();
        services.AddScoped<ISyncStore, EfSyncStore>();
        services.AddScoped<ISyncLogger, MongoSyncLogger>();
        services.AddScoped<IImportLogger, MongoImportLogger>();
        services.AddScoped<IImportService, EPPlusImportService>();
        services.AddScoped(SyncClient);
    }

    /// <summary>The client of the university system that the tenant's Sync/Provider names (SyncOptions.ProviderName, SyncProvider).</summary>
    public static ISyncClient SyncClient(IServiceProvider services)
    {
        var sync = services.GetRequiredService<ITenancyOptions<SyncOptions>>().Value;
        var store = services.GetRequiredService<ISyncStore>();
        var logger = services.GetRequiredService<ILogger<ISyncClient>>();
        T Options<T>() where T : TenancyOption => services.GetRequiredService<ITenancyOptions<T>>().Value;
        return sync.Provider switch
        {
            1 or 2 => new GaldarelClient(store, sync, Options<GaldarelOptions>(), logger),
            3 => new ZenroniaClient(store, logger, sync, Options<ZenroniaOptions>()),
            5 or 6 => new PritavikClient(store, sync, Options<PritavikOptions>()),
            7 => new WelnevikClient(store, sync, Options<WelnevikOptions>()),
            _ => throw new NotSupportedException($"Sync/Provider {sync.Provider} ({sync.ProviderName}) has no client")
        };
    }

    public override void UseMvc(IApplicationBuilder app)
    {
        base.UseMvc(app);
        app.UseEndpoints(endpoints =>
        {
            endpoints.MapHub<GaldarelHub>("/sync/galdarel");
            endpoints.MapHub<ZenroniaHub>("/sync/zenronia");
            endpoints.MapHub<WelnevikHub>("/sync/welnevik");
        });
    }
}
