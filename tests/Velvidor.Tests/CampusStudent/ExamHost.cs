/*
 * Builds the environment for the exam tests: a CampusStudentHost plus an in-process MongoDB stub
 * for exam logs and two virtual-class provider stubs on local ports. The constructor edits the
 * host's copied appsettings.json and starts the stubs. It then points TDb's existing Bbb provider
 * at its stub and adds a provider row for the second stub. It also records the create calls the
 * Bbb stub receives. Tests get a loopback-addressed signed-in client, a way to write company
 * settings, and signed direct calls to the Bbb stub.
 */
extern alias bbbstub;
extern alias mongostub;
extern alias perculus3stub;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Data;

namespace Velvidor.Tests.CampusStudent;

/// <summary>CampusStudentHost with exam logs on stubs/mongo, the BBB provider on stubs/bbb and a Perculus3 one on stubs/perculus3.</summary>
public sealed class ExamHost : IAsyncDisposable
{
    public const string BbbSecret = "exam-bbb-secret";
    public CampusStudentHost App { get; } = new();
    /// <summary>
    /// Port 0, here and in the two URLs below, lets the system pick free ports; the real addresses
    /// are read back once the apps have started.
    /// </summary>
    public mongostub::Velvidor.Stubs.Mongo.MongoStub Mongo { get; } = mongostub::Velvidor.Stubs.Mongo.MongoStub.Start(0);
    public WebApplication Bbb { get; } = bbbstub::Velvidor.Stubs.Bbb.BbbStub.Build("http://127.0.0.1:0", BbbSecret);
    public WebApplication Perculus3 { get; } = perculus3stub::Velvidor.Stubs.Perculus3.Perculus3Stub.Build("http://127.0.0.1:0", "api-user", "p3-secret", "velvidor");
    public string BbbUrl { get; }
    public int Perculus3ProviderId { get; }
    /// <summary>The query of each create call BBB received.</summary>
    public List<Microsoft.AspNetCore.Http.IQueryCollection> Creates { get; } = [];

    public ExamHost()
    {
        var file = Path.Combine(App.Root, "appsettings.json");
        var settings = JsonNode.Parse(File.ReadAllText(file));
        // Must be written before App.Db below, whose first use builds the app server and reads
        // this file.
        settings["ExamSettings"] = new JsonObject { ["LogsEnable"] = true, ["LogsConnection"] = Mongo.ConnectionString, ["Database"] = "exam" };
        File.WriteAllText(file, settings.ToJsonString());
        // Added before StartAsync so it sees every request; each request whose path ends in
        // /create has its query stored in Creates, then the stub handles it as usual.
        Bbb.Use((ctx, next) => { if (ctx.Request.Path.Value.EndsWith("/create")) Creates.Add(ctx.Request.Query); return next(); });
        Bbb.StartAsync().GetAwaiter().GetResult();
        Perculus3.StartAsync().GetAwaiter().GetResult();
        // The bound address with its chosen port is known only after StartAsync.
        BbbUrl = Url(Bbb);
        Perculus3ProviderId = App.Db(db =>
        {
            // The seeded Bbb provider is pointed at the stub, with the stub's shared secret stored
            // in ApiUName.
            var bbb = db.VClassProvider.Single(p => p.PKey == "Bbb");
            bbb.ApiUrl = BbbUrl;
            bbb.ApiUName = BbbSecret;
            var p3 = new VClassProvider { Name = "Perculus3", PKey = "Perculus3", Type = 2, Enable = true, Order = 2, Url = Url(Perculus3), ApiUrl = Url(Perculus3), ApiUName = "api-user", ApiPass = "p3-secret", Data = "velvidor", Version = "3" };
            db.VClassProvider.Add(p3);
            db.SaveChanges();
            return p3.ProviderId;
        });
    }

    /// <summary>Its requests come from 127.0.0.1, as through Kestrel (the answer actions log the address).</summary>
    public async Task<HttpClient> SignInAsync(string user = "student1")
    {
        // The handler sets RemoteIpAddress to loopback on every request. Unlike App.SignInAsync,
        // the callback's status is not checked here.
        var client = Velvidor.Tests.SignIn.OidcStandIn.AppClient(App.Server.CreateHandler(c => c.Connection.RemoteIpAddress = System.Net.IPAddress.Loopback));
        await App.Oidc.SignInAsync(client, user, user);
        return client;
    }

    /// <summary>
    /// Reads the first address the started app's server reports, which includes the port picked at
    /// start.
    /// </summary>
    static string Url(WebApplication app) => app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();

    /// <summary>A company setting, with the cached option set dropped as the settings screen does.</summary>
    public void Setting(string group, string key, string value, string optionsName)
    {
        App.Db(db =>
        {
            var row = db.CompanySetting.FirstOrDefault(s => s.CompanyId == 1 && s.GroupKey == group && s.SettingKey == key);
            if (row == null) db.CompanySetting.Add(new CompanySetting { CompanyId = 1, GroupKey = group, SettingKey = key, SettingValue = value });
            else row.SettingValue = value;
            return 0;
        });
        // The cache key is built from company 1 and optionsName, so callers must pass the name the
        // app caches that option set under, or the old values keep being used.
        App.Services.GetRequiredService<Velvidor.Caching.ICacheService>().Remove($"options_1_{optionsName}");
    }

    public async Task<string> BbbCall(string call, string query)
    {
        // The checksum is the lowercase hex SHA-1 of the call name, the query and the shared
        // secret joined together, and it goes last in the query; redirects are not followed.
        var checksum = Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(call + query + BbbSecret)));
        using var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        return await client.GetStringAsync($"{BbbUrl}/bigbluebutton/api/{call}?{query}&checksum={checksum}");
    }

    public async ValueTask DisposeAsync()
    {
        await App.DisposeAsync();
        await Bbb.DisposeAsync();
        await Perculus3.DisposeAsync();
        Mongo.Dispose();
    }
}

/// <summary>
/// The exam test classes share one ExamHost, apart from the CampusStudentCollection host.
/// </summary>
[CollectionDefinition(nameof(ExamCollection))]
public class ExamCollection : ICollectionFixture<ExamHost>;
