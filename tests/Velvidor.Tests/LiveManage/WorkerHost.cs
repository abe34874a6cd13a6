/*
 * Builds what the Live.Manage workers run against and keeps it for one test collection. It starts
 * two BBB stubs, the server and the store, each with its own secret and its own folder under Dir.
 * It also starts a Mongo stub, an agent host pointed at the server stub and at the meteor
 * database, and a service provider whose seeded TDb and LiveDb are adjusted to those addresses.
 * Tests add rows with Meeting and recording files with Published, then run a worker built by
 * Worker. Dispose takes everything down and deletes Dir.
 */
extern alias bbbstub;
extern alias mongostub;
using AutoMapper;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MongoDB.Bson;
using MongoDB.Driver;
using Velvidor.Data;
using Velvidor.Data.Seed;
using Velvidor.Live.Data;
using Velvidor.Live.Manage.Models;

#pragma warning disable ASPDEPR008 // P2's Program builds on WebHost; so does its host here.

namespace Velvidor.Tests.LiveManage;

/// <summary>
/// What P3's workers reach: TDb and LiveDb (TDbInit, LiveDbInit) in a temporary folder, stubs/bbb as the BBB server, a
/// second one as the recording store, and P2 (017) as the server's agent on stubs/mongo.
/// </summary>
public sealed class WorkerHost : IDisposable
{
    /// <summary>
    /// Every file the fixture writes, both databases included, lives below this folder, so Dispose
    /// can remove everything in one call.
    /// </summary>
    public string Dir { get; } = Directory.CreateTempSubdirectory("velvidor-p3-").FullName;
    public WebApplication Bbb { get; }
    public WebApplication Store { get; }
    public string BbbUrl => Bbb.Urls.First();
    public string StoreUrl => Store.Urls.First();
    public mongostub::Velvidor.Stubs.Mongo.MongoStub Mongo { get; } = mongostub::Velvidor.Stubs.Mongo.MongoStub.Start(0);
    public IWebHost Agent { get; }
    public string AgentUrl { get; }
    public string FilesPath => Path.Combine(Dir, "files");
    public ServiceProvider Services { get; }

    public WorkerHost()
    {
        // Port 0 gives each stub a free port, and BbbUrl and StoreUrl read the bound address,
        // which exists once the stubs below have started.
        Bbb = bbbstub::Velvidor.Stubs.Bbb.BbbStub.Build(["--urls", "http://127.0.0.1:0", "--Secret", "live-secret", "--Files", Path.Combine(Dir, "bbb")]);
        Store = bbbstub::Velvidor.Stubs.Bbb.BbbStub.Build(["--urls", "http://127.0.0.1:0", "--Secret", "store-secret", "--Files", Path.Combine(Dir, "store")]);
        Bbb.StartAsync().GetAwaiter().GetResult();
        Store.StartAsync().GetAwaiter().GetResult();
        var settings = new Dictionary<string, string>
        {
            ["ConnectionStrings:TDb"] = $"Data Source={Path.Combine(Dir, "Velvidor.db")}",
            ["ConnectionStrings:TLive"] = $"Data Source={Path.Combine(Dir, "VelvidorLive.db")}",
        };
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(settings).Build();
        // Both contexts are transient, so every TDb() or LiveDb() call returns a new context that
        // the caller disposes.
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(configuration)
            .AddSingleton(new AppConfiguration { FilesPath = FilesPath })
            .AddSingleton(new MapperConfiguration(c => c.AddProfile(new BbbProfile())).CreateMapper())
            .AddDbContext<TDb>(o => o.UseSqlServer(settings["ConnectionStrings:TDb"]), ServiceLifetime.Transient)
            .AddDbContext<LiveDb>(o => o.UseSqlServer(settings["ConnectionStrings:TLive"]), ServiceLifetime.Transient);
        services.AddSignalR();
        Services = services.BuildServiceProvider();
        TDbInit.Initialize(Services);
        LiveDbInit.Initialize(LiveDb());
        using (var db = TDb())
        {
            // The seeded provider is this BBB server; the store and player addresses are the store's.
            db.VClassProvider.Single(p => p.ProviderId == 1).Url = BbbUrl;
            Setting(db, "StoreAuto", "True");
            // WorkerStepTests expects {1} to become the recording id, as in the store playback
            // address ending 2.3/arc-201.
            Setting(db, "StoreUrl", StoreUrl + "/presentation/{1}");
            Setting(db, "PlayerUrl", StoreUrl + "/playback/presentation/2.3/{1}");
            db.SaveChanges();
        }
        // The agent's bigbluebutton path is the server stub's own folder, and its Url and Secret
        // match that stub, so recordings written by Published("bbb", ...) are seen by both.
        Agent = WebHost.CreateDefaultBuilder().UseStartup<Velvidor.Bbb.Api.Startup>().UseEnvironment("Development").UseContentRoot(AppContext.BaseDirectory)
            .UseUrls("http://127.0.0.1:0").ConfigureAppConfiguration(c => c.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["Logging:LogLevel:Default"] = "Warning",
                ["Mongo:Connection"] = Mongo.ConnectionString, ["Mongo:Database"] = "meteor",
                ["ApiSettings:ServerId"] = "p3-agent", ["ApiSettings:ServerName"] = "agent", ["ApiSettings:Version"] = "1.0",
                ["ApiSettings:Paths:0:Name"] = "bigbluebutton", ["ApiSettings:Paths:0:Path"] = Path.Combine(Dir, "bbb"),
                ["ApiSettings:Paths:1:Name"] = "log", ["ApiSettings:Paths:1:Path"] = Path.Combine(Dir, "log"),
                ["ApiSettings:Url"] = BbbUrl, ["ApiSettings:Secret"] = "live-secret",
                ["MetricsOptions:Url"] = "http://127.0.0.1:8086",
            })).Build();
        Agent.Start();
        // The agent's address is read from its server features after Start, because port 0 is only
        // resolved at that point.
        AgentUrl = Agent.ServerFeatures.Get<IServerAddressesFeature>().Addresses.First();
        // BBB 2's live data in its meteor database (the fields the agent reads): one meeting with a moderator and a viewer.
        var meteor = new MongoClient(Mongo.ConnectionString).GetDatabase("meteor");
        meteor.GetCollection<BsonDocument>("meetings").InsertOne(new { _id = "d1", meetingId = "live-1", meetingEnded = false,
            meetingProp = new { name = "Live", extId = "ext-live-1", intId = "live-1", isBreakout = false } }.ToBsonDocument());
        meteor.GetCollection<BsonDocument>("users").InsertMany([
            new { _id = "u1", meetingId = "live-1", userId = "w1", name = "Ada", role = "MODERATOR", connectionStatus = "online", clientType = "HTML5" }.ToBsonDocument(),
            new { _id = "u2", meetingId = "live-1", userId = "w2", name = "Bob", role = "VIEWER", connectionStatus = "online", clientType = "HTML5" }.ToBsonDocument()]);
    }

    /// <summary>
    /// Single throws unless exactly one Bbb setting has that key, and the new value is stored only
    /// by the caller's SaveChanges.
    /// </summary>
    private static void Setting(TDb db, string key, string value)
        => db.CompanySetting.Single(s => s.GroupKey == "Bbb" && s.SettingKey == key).SettingValue = value;

    public TDb TDb() => Services.GetRequiredService<TDb>();
    public LiveDb LiveDb() => Services.GetRequiredService<LiveDb>();

    public T Worker<T>() => ActivatorUtilities.CreateInstance<T>(Services);

    /// <summary>
    /// Two saves are needed. The first gives the VClass the VClassId that the meeting refers to,
    /// and the second stores the meeting along with the ImportGuid copied from its new VClassKey.
    /// The mid becomes MId, which the tests also use as the LiveDb SessionId, so each test keeps to
    /// its own range (101, 201, 301, 401).
    /// </summary>
    public BbbMeeting Meeting(int mid, string meetingId, int status, DateTime classStart)
    {
        using var db = TDb();
        var vclass = new VClass { CourseId = 1, GroupId = 1, TermId = 1, ProviderId = 1, Name = "Class " + mid, StartDate = classStart, Duration = 60, Publish = 1, Status = 1 };
        db.VClass.Add(vclass);
        db.SaveChanges();
        var m = new BbbMeeting { CompanyId = 1, ProviderId = 1, VClassId = vclass.VClassId, VClassKey = Guid.NewGuid(), MeetingId = meetingId, MId = mid, Status = status, CDate = DateTime.Now };
        vclass.ImportGuid = m.VClassKey;
        db.BbbMeeting.Add(m);
        db.SaveChanges();
        return m;
    }

    /// <summary>A published recording in the tree "bbb" (the server) or "store".</summary>
    public void Published(string tree, string id, DateTime start, int minutes, string events = null)
    {
        var dir = Directory.CreateDirectory(Path.Combine(Dir, tree, "published", "presentation", id)).FullName;
        // Ms treats the DateTime as UTC, so with minutes 45 the end_time is 2,700,000 ms after
        // start_time.
        long Ms(DateTime d) => new DateTimeOffset(d, TimeSpan.Zero).ToUnixTimeMilliseconds();
        File.WriteAllText(Path.Combine(dir, "metadata.xml"), $"<recording><id>{id}</id><state>published</state><published>true</published><start_time>{Ms(start)}</start_time><end_time>{Ms(start.AddMinutes(minutes))}</end_time></recording>");
        if (events != null)
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "velvidor")).FullName, "events.xml"), events);
    }

    public void Dispose()
    {
        Agent.Dispose();
        Bbb.DisposeAsync().AsTask().GetAwaiter().GetResult();
        Store.DisposeAsync().AsTask().GetAwaiter().GetResult();
        Mongo.Dispose();
        Services.Dispose();
        // Pooled SQLite connections can keep the database files open, so the pools are cleared
        // before the folder is deleted.
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        Directory.Delete(Dir, true);
    }
}

/// <summary>
/// All classes in WorkerCollection share one WorkerHost, so rows and files from one test remain for
/// the next.
/// </summary>
[CollectionDefinition(nameof(WorkerCollection))]
public class WorkerCollection : ICollectionFixture<WorkerHost> { }

