/*
 * Starts the shared servers once per test class and builds one isolated sync host per test.
 * SyncHost starts the Mongo, SIS and OIDC servers and the seeded campus database, and shares them
 * with every run. SyncRun copies that database and adds company settings that point each provider
 * group at the SIS server. It then writes an appsettings.json into a temporary content root and
 * boots the sync host's Startup in a TestServer. Tests read rows through Db(), resolve services
 * through Scope(), and open SignalR connections through Hub(), which signs in first and carries
 * the cookie over to the WebSocket.
 */
extern alias mongostub;
extern alias sisstub;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Mvc.Testing.Handlers;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Campus.Sync.Host;
using Velvidor.Data;
using Velvidor.Tests.Campus;
using Velvidor.Tests.SignIn;

#pragma warning disable ASPDEPR008 // P5's Program builds on WebHost; its test host does the same.

namespace Velvidor.Tests.Sync;

/// <summary>P5 (011) in the test host against stubs/mongo, stubs/sis and stubs/oidc, on a copy of the seeded campus database per run.</summary>
public sealed class SyncHost : IDisposable
{
    /// <summary>
    /// Property initializers run in declaration order, so these servers start one after another
    /// when the fixture is built, and every run of the class shares them.
    /// </summary>
    public mongostub::Velvidor.Stubs.Mongo.MongoStub Mongo { get; } = mongostub::Velvidor.Stubs.Mongo.MongoStub.Start(0);
    public sisstub::Velvidor.Stubs.Sis.SisStub Sis { get; } = sisstub::Velvidor.Stubs.Sis.SisStub.Start(Repo("stubs/sis/sis.json"));
    public CampusDb Campus { get; } = new();
    /// <summary>
    /// Blocks on the async start because a property initializer cannot await.
    /// </summary>
    public OidcStandIn Oidc { get; } = OidcStandIn.StartAsync().GetAwaiter().GetResult();

    /// <summary>A path under the folder of Velvidor.slnx.</summary>
    public static string Repo(string path)
    {
        // Walks up from the test output folder until a folder holds Velvidor.slnx; with no such
        // ancestor, dir becomes null and the loop throws.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Velvidor.slnx"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, path);
    }

    /// <summary>
    /// Each call builds a new database copy and server, and the caller disposes them.
    /// </summary>
    public SyncRun Start(int provider) => new(this, provider);

    public void Dispose()
    {
        // Stops the servers and then disposes the campus database, after all runs using them are
        // done.
        Mongo.Dispose();
        Sis.DisposeAsync().AsTask().GetAwaiter().GetResult();
        Oidc.DisposeAsync().AsTask().GetAwaiter().GetResult();
        Campus.Dispose();
    }
}

public sealed class SyncRun : IDisposable
{
    private readonly SyncHost host;
    /// <summary>
    /// The temporary folder serves as content root, files folder and data-protection key store, and
    /// Dispose deletes it.
    /// </summary>
    private readonly string root = Directory.CreateTempSubdirectory("velvidor-p5-").FullName;
    public string Connection { get; }
    /// <summary>
    /// A fresh name per run keeps imported data from one run out of another in the shared Mongo
    /// server.
    /// </summary>
    public string ImportsDatabase { get; } = $"velvidor_imports_{Guid.NewGuid():N}";
    public TestServer Server { get; }

    public SyncRun(SyncHost host, int provider)
    {
        this.host = host;
        // The run works on a copy, so rows a test adds never reach the seeded database other runs
        // copy from.
        using (var scope = host.Campus.Copy())
        {
            var db = scope.Db();
            Connection = db.Database.GetConnectionString();
            // Provider is the number the test passes in. LogsConnection sends sync history to the
            // shared Mongo server, where the tests later read it.
            Settings(db, "Sync", ("Provider", provider.ToString()), ("LogsConnection", host.Mongo.ConnectionString), ("CalendarId", "1"),
                ("MappingTypeData", "CodeAndName"), ("CTypeId", "1"), ("CModeId", "1"), ("CalTypeId", "1"), ("EnableSync", "True"));
            // Each provider group points at the same SIS server, with the path suffix that
            // provider's client appends to.
            Settings(db, "Zenronia", ("ServiceUrl", host.Sis.Url + "/"));
            Settings(db, "Welnevik", ("ApiUrl", host.Sis.Url), ("UserName", "velvidor"), ("Password", "change-this-sis-password"));
            Settings(db, "Galdarel", ("ApiUrl", host.Sis.Url + "/webServis"));
            Settings(db, "Pritavik", ("ApiUrl", host.Sis.Url + "/EKampusObsEntegrasyonServis"), ("UserName", "velvidor"), ("Password", "change-this-sis-password"),
                ("DefaultYear", "2025"), ("DefaultTerm", "1"));
            // The settings are saved before the server starts, so Startup and the hubs find them
            // on first read.
            db.SaveChanges();
        }
        Directory.CreateDirectory(Path.Combine(root, "files"));
        // ConnectionStrings:TDb names the same copy, so the server and Db() see the same rows.
        File.WriteAllText(Path.Combine(root, "appsettings.json"), new JsonObject
        {
            ["Logging"] = new JsonObject { ["LogLevel"] = new JsonObject { ["Default"] = "Warning" } },
            ["ConnectionStrings"] = new JsonObject { ["TDb"] = Connection },
            ["App"] = new JsonObject
            {
                ["Name"] = "velvidor.campus.sync", ["Authority"] = host.Oidc.Authority, ["ClientHost"] = "https://localhost",
                ["ClientKey"] = "velvidor.campus.sync", ["ClientSecret"] = "change-this-client-secret", ["Scopes"] = new JsonArray("openid", "profile"),
                ["FilesPath"] = Path.Combine(root, "files"), ["DataProtectionType"] = "FileSystem", ["DataProtectionPath"] = Path.Combine(root, "files"),
            },
            ["ImportsSettings"] = new JsonObject { ["Provider"] = "MongoDb", ["Database"] = ImportsDatabase, ["Connection"] = host.Mongo.ConnectionString },
        }.ToJsonString());
        // ConfigureTestServices runs after Startup's own registrations, so the OIDC overrides
        // replace the real ones.
        Server = new TestServer(WebHost.CreateDefaultBuilder().UseEnvironment("Development").UseContentRoot(root).UseStartup<Startup>().UseTelemetryLogger()
            .ConfigureTestServices(host.Oidc.Apply));
        // An https base address matches ClientHost, so sign-in redirects and secure cookies stay
        // on this server.
        Server.BaseAddress = new Uri("https://localhost/");
    }

    /// <summary>
    /// Only adds rows for company 1; the caller saves them.
    /// </summary>
    private static void Settings(TDb db, string group, params (string Key, string Value)[] values)
    {
        foreach (var (key, value) in values)
            db.CompanySetting.Add(new CompanySetting { CompanyId = 1, GroupKey = group, SettingKey = key, SettingValue = value });
    }

    /// <summary>
    /// Opens a new context on the run's copy on every call; the caller disposes it.
    /// </summary>
    public TDb Db() => new(new DbContextOptionsBuilder<TDb>().UseSqlServer(Connection).Options);

    /// <summary>A request-like scope on host localhost (the tenant is found by host).</summary>
    public IServiceScope Scope()
    {
        var scope = Server.Services.CreateScope();
        var context = new Microsoft.AspNetCore.Http.DefaultHttpContext { RequestServices = scope.ServiceProvider };
        context.Request.Host = new Microsoft.AspNetCore.Http.HostString("localhost");
        // Services that find the tenant by request host read it from this accessor, so a scope
        // without a real request still resolves the localhost tenant.
        scope.ServiceProvider.GetRequiredService<Microsoft.AspNetCore.Http.IHttpContextAccessor>().HttpContext = context;
        return scope;
    }

    public async Task<HubConnection> Hub(string path, string user = "admin", string password = "admin")
    {
        // The cookie container keeps the sign-in cookie that the OIDC flow sets across its
        // redirects.
        var cookies = new CookieContainerHandler { InnerHandler = Server.CreateHandler() };
        using (var browser = new HttpClient(cookies) { BaseAddress = Server.BaseAddress })
            await host.Oidc.SignInAsync(browser, user, password, "/" + path);
        // The cookie is copied by hand because the WebSocket client does not share the HTTP
        // client's container.
        var cookie = cookies.Container.GetCookieHeader(Server.BaseAddress);
        var sockets = Server.CreateWebSocketClient();
        sockets.ConfigureRequest = r => r.Headers["Cookie"] = cookie;
        return new HubConnectionBuilder().WithUrl(new Uri(Server.BaseAddress, path), o =>
        {
            o.Transports = HttpTransportType.WebSockets;
            // SignalR allows SkipNegotiation only with the WebSockets transport, and the
            // connection then goes straight through the TestServer's WebSocket client.
            o.SkipNegotiation = true;
            o.WebSocketFactory = async (context, token) => await sockets.ConnectAsync(context.Uri, token);
        }).Build();
    }

    public void Dispose()
    {
        // The server is stopped before its content root is deleted, since it may still hold files
        // there.
        Server.Dispose();
        Directory.Delete(root, true);
    }
}
