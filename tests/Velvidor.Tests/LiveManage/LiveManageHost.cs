/*
 * Starts the LiveManage program in a TestServer as its Program does, through WebHost and its
 * Startup, with databases, keys and files in a temporary folder. InitializeAsync starts
 * OidcStandIn first, then writes the app's appsettings.json with the test values into the
 * environment's settings file. It then builds the host with test services and seeds the campus
 * rows. Clients, sign-in and scoped database reads all go through the one Server; DisposeAsync
 * removes the settings file and the folder.
 */
using System.Text.Json.Nodes;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Velvidor.Data;
using Velvidor.Live.Data;
using Velvidor.Live.Manage;
using Velvidor.Tests.SignIn;

#pragma warning disable ASPDEPR008 // P3's Program builds on WebHost; its test host does the same.

namespace Velvidor.Tests.LiveManage;

/// <summary>
/// P3 (053) through its own Startup as its Program starts it, on databases its start makes in a temporary folder; its
/// appsettings.json with the test's values is the {environment}-settings.json AppStartup reads (one environment per host).
/// </summary>
public class LiveManageHost : IAsyncLifetime
{
    public string Folder { get; } = Directory.CreateTempSubdirectory("velvidor-p3-").FullName;
    /// <summary>
    /// A random suffix gives each host its own environment, so hosts sharing SettingsFolder do not
    /// overwrite each other's file.
    /// </summary>
    public string Environment { get; } = "LiveManageTest" + Guid.NewGuid().ToString("N")[..8];
    public string SettingsFile => Path.Combine(SettingsFolder, Environment + "-settings.json");
    /// <summary>
    /// Resolved against the current directory, two levels up.
    /// </summary>
    public static string SettingsFolder => Path.GetFullPath("../../Settings/");
    public static string AppFolder { get; } = Sync.SyncHost.Repo("src/Velvidor.Live.Manage");
    public OidcStandIn Oidc { get; private set; }
    /// <summary>Keeps the program's four workers, else taken out.</summary>
    public bool KeepWorkers { get; init; }
    public TestServer Server { get; private set; }
    public IServiceProvider Services => Server.Services;

    /// <summary>Further "Section:Key" settings.</summary>
    public Dictionary<string, string> Settings { get; } = new();

    public virtual async Task InitializeAsync()
    {
        // Started first because its Authority goes into the settings.
        Oidc = await OidcStandIn.StartAsync();
        Directory.CreateDirectory(SettingsFolder);
        var settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppFolder, "appsettings.json"))).AsObject();
        var values = new Dictionary<string, string>
        {
            ["ConnectionStrings:TDb"] = $"Data Source={Path.Combine(Folder, "Velvidor.db")}",
            ["ConnectionStrings:TLive"] = $"Data Source={Path.Combine(Folder, "VelvidorLive.db")}",
            ["App:DataProtectionPath"] = Path.Combine(Folder, "Keys"),
            ["App:FilesPath"] = Path.Combine(Folder, "files"),
            ["App:Authority"] = Oidc.Authority,
        };
        // Settings entries are applied after the defaults and win on a shared key.
        foreach (var (k, v) in Settings) values[k] = v;
        foreach (var (key, value) in values)
        {
            var node = settings;
            var parts = key.Split(':');
            // Walks the colon path, making missing objects: "App:FilesPath" sets
            // settings["App"]["FilesPath"].
            foreach (var part in parts[..^1])
                node = (node[part] ??= new JsonObject()).AsObject();
            node[parts[^1]] = value;
        }
        // The file must exist before the host is built, as the start reads it.
        File.WriteAllText(SettingsFile, settings.ToJsonString());

        var builder = WebHost.CreateDefaultBuilder().UseStartup<Startup>().UseTelemetryLogger()
            .UseEnvironment(Environment).UseContentRoot(AppFolder)
            .ConfigureTestServices(services =>
            {
                Oidc.Apply(services);
                ConfigureServices(services);
                // Without KeepWorkers, hosted services from the program's own assembly are
                // removed; framework ones stay.
                if (KeepWorkers) return;
                // ToList copies the matches first, since removing while enumerating the collection
                // would throw.
                foreach (var worker in services.Where(d => d.ServiceType == typeof(IHostedService) && d.ImplementationType?.Assembly == typeof(Startup).Assembly).ToList())
                    services.Remove(worker);
            });
        Server = new TestServer(builder);
        // Campus needs a result, so the seeding lambda returns 0.
        Campus(db => { Velvidor.Tests.Campus.CampusDb.AddRows(db); return 0; });
    }

    protected virtual void ConfigureServices(IServiceCollection services) { }

    /// <summary>On https://localhost, the seed's host row (so the seed's company).</summary>
    public HttpClient Client() => OidcStandIn.AppClient(Server.CreateHandler());

    public async Task<HttpClient> SignInAsync(string user = "admin", string password = null)
    {
        var client = Client();
        // The password defaults to the user name; anything but a redirect from the callback counts
        // as a failed sign-in.
        var callback = await Oidc.SignInAsync(client, user, password ?? user);
        if (callback.StatusCode != System.Net.HttpStatusCode.Redirect)
            throw new InvalidOperationException($"Sign-in of {user} ended with {(int)callback.StatusCode}.");
        return client;
    }

    public IServiceScope Scope() => Services.CreateScope();

    public T Live<T>(Func<LiveDb, T> read)
    {
        // Each call gets its own scope, disposed on return, so read must finish its query inside
        // the delegate.
        using var scope = Scope();
        return read(scope.ServiceProvider.GetRequiredService<LiveDb>());
    }

    public T Campus<T>(Func<TDb, T> read)
    {
        using var scope = Scope();
        return read(scope.ServiceProvider.GetRequiredService<TDb>());
    }

    public virtual async Task DisposeAsync()
    {
        // Server and Oidc may still be null if InitializeAsync failed part way.
        Server?.Dispose();
        if (Oidc != null) await Oidc.DisposeAsync();
        File.Delete(SettingsFile);
        // An IOException leaves the folder behind rather than failing the run.
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}

[CollectionDefinition(nameof(LiveManageCollection))]
public class LiveManageCollection : ICollectionFixture<LiveManageHost>;
