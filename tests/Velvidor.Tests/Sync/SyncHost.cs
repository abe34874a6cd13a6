extern alias mongostub;
extern alias sisstub;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Velvidor.Data;
using Velvidor.Tests.Campus;

#pragma warning disable ASPDEPR008 // P5's Program builds on WebHost; its test host does the same.

namespace Velvidor.Tests.Sync;

/// <summary>
/// P5 (the sync program in 011) through its Startup in the test host, against stubs/mongo (sync history, import log) and
/// stubs/sis (the university systems, from stubs/sis/sis.json), each on a free port, and a copy of the seeded campus
/// database per run. Sign-in is a test scheme in place of the OpenID Connect one.
/// </summary>
public sealed class SyncHost : IDisposable
{
    public mongostub::Velvidor.Stubs.Mongo.MongoStub Mongo { get; } = mongostub::Velvidor.Stubs.Mongo.MongoStub.Start(0);
    public sisstub::Velvidor.Stubs.Sis.SisStub Sis { get; } = sisstub::Velvidor.Stubs.Sis.SisStub.Start(Repo("stubs/sis/sis.json"));
    public CampusDb Campus { get; } = new();

    public static string Repo(string path)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Velvidor.slnx"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, path);
    }

    /// <summary>A fresh campus database with the given Sync settings, and the program started on it.</summary>
    public SyncRun Start(int provider) => new(this, provider);

    public void Dispose()
    {
        Mongo.Dispose();
        Sis.DisposeAsync().AsTask().GetAwaiter().GetResult();
        Campus.Dispose();
    }
}

public sealed class SyncRun : IDisposable
{
    private readonly SyncHost host;
    private readonly string root = Directory.CreateTempSubdirectory("velvidor-p5-").FullName;
    public string Connection { get; }
    public string ImportsDatabase { get; } = $"velvidor_imports_{Guid.NewGuid():N}";
    public TestServer Server { get; }

    public SyncRun(SyncHost host, int provider)
    {
        this.host = host;
        using (var scope = host.Campus.Copy())
        {
            var db = scope.Db();
            Connection = db.Database.GetConnectionString();
            Settings(db, "Sync", ("Provider", provider.ToString()), ("LogsConnection", host.Mongo.ConnectionString), ("CalendarId", "1"),
                ("MappingTypeData", "CodeAndName"), ("CTypeId", "1"), ("CModeId", "1"), ("CalTypeId", "1"), ("EnableSync", "True"));
            Settings(db, "Zenronia", ("ServiceUrl", host.Sis.Url + "/"));
            Settings(db, "Welnevik", ("ApiUrl", host.Sis.Url), ("UserName", "velvidor"), ("Password", "change-this-sis-password"));
            Settings(db, "Galdarel", ("ApiUrl", host.Sis.Url + "/webServis"));
            Settings(db, "Pritavik", ("ApiUrl", host.Sis.Url + "/EKampusObsEntegrasyonServis"), ("UserName", "velvidor"), ("Password", "change-this-sis-password"),
                ("DefaultYear", "2025"), ("DefaultTerm", "1"));
            db.SaveChanges();
        }
        Directory.CreateDirectory(Path.Combine(root, "files"));
        File.WriteAllText(Path.Combine(root, "appsettings.json"), new JsonObject
        {
            ["Logging"] = new JsonObject { ["LogLevel"] = new JsonObject { ["Default"] = "Warning" } },
            ["ConnectionStrings"] = new JsonObject { ["TDb"] = Connection },
            ["App"] = new JsonObject
            {
                ["Name"] = "velvidor.campus.sync", ["Authority"] = "https://127.0.0.1:5001", ["ClientHost"] = "https://localhost",
                ["FilesPath"] = Path.Combine(root, "files"), ["DataProtectionType"] = "FileSystem", ["DataProtectionPath"] = Path.Combine(root, "files"),
            },
            ["ImportsSettings"] = new JsonObject { ["Provider"] = "MongoDb", ["Database"] = ImportsDatabase, ["Connection"] = host.Mongo.ConnectionString },
        }.ToJsonString());
        Server = new TestServer(WebHost.CreateDefaultBuilder().UseEnvironment("Development").UseContentRoot(root).UseStartup<SignedInStartup>().UseTelemetryLogger());
        Server.BaseAddress = new Uri("https://localhost/");
    }

    private static void Settings(TDb db, string group, params (string Key, string Value)[] values)
    {
        foreach (var (key, value) in values)
            db.CompanySetting.Add(new CompanySetting { CompanyId = 1, GroupKey = group, SettingKey = key, SettingValue = value });
    }

    /// <summary>A new context on this run's database (nothing tracked from earlier reads).</summary>
    public TDb Db() => new(new DbContextOptionsBuilder<TDb>().UseSqlServer(Connection).Options);

    /// <summary>The program's services in a request-like scope whose host is this machine (the tenant is found by host).</summary>
    public IServiceScope Scope()
    {
        var scope = Server.Services.CreateScope();
        var context = new Microsoft.AspNetCore.Http.DefaultHttpContext { RequestServices = scope.ServiceProvider };
        context.Request.Host = new Microsoft.AspNetCore.Http.HostString("localhost");
        scope.ServiceProvider.GetRequiredService<Microsoft.AspNetCore.Http.IHttpContextAccessor>().HttpContext = context;
        return scope;
    }

    /// <summary>A signed-in SignalR connection to a hub of the program, over WebSockets through the test server.</summary>
    public HubConnection Hub(string path)
    {
        var sockets = Server.CreateWebSocketClient();
        sockets.ConfigureRequest = r => r.Headers["X-Test-User"] = "admin";
        return new HubConnectionBuilder().WithUrl(new Uri(Server.BaseAddress, path), o =>
        {
            o.Transports = HttpTransportType.WebSockets;
            o.SkipNegotiation = true;
            o.WebSocketFactory = async (context, token) => await sockets.ConnectAsync(context.Uri, token);
        }).Build();
    }

    public void Dispose()
    {
        Server.Dispose();
        Directory.Delete(root, true);
    }
}

/// <summary>The program's Startup with a test sign-in in place of OpenID Connect: a request with X-Test-User is the admin.</summary>
public class SignedInStartup : Velvidor.Campus.Sync.Host.Startup
{
    public SignedInStartup(IWebHostEnvironment env, ILoggerFactory factory) : base(env, factory) { }

    public override void AddAuthentication(IServiceCollection services)
    {
        services.AddAuthentication("Test").AddScheme<AuthenticationSchemeOptions, TestSignIn>("Test", null);
        services.AddAuthorization();
    }
}

public class TestSignIn(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
    : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
{
    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        if (!Request.Headers.TryGetValue("X-Test-User", out var user)) return Task.FromResult(AuthenticateResult.NoResult());
        var identity = new ClaimsIdentity(new[] { new Claim("name", user.ToString()), new Claim("sub", "1"), new Claim("role", "Admin") }, "Test", "name", "role");
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(identity), "Test")));
    }
}
