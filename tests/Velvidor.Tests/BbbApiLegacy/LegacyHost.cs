/*
 * Shared test host for the legacy API: it starts a Mongo stub, a BBB stub on loopback and a
 * temporary folder tree, then runs the API's Startup in a TestServer whose in-memory settings
 * point at all three, and seeds BBB's meteor data. xUnit builds one instance for every test class
 * in LegacyCollection and disposes it after the last one. All those tests therefore share the same
 * Mongo collections and file tree, and each test clears what it depends on. Get and Ok are the
 * usual way to call the API and unwrap a successful reply. Files rebuilds the BBB folders for each
 * recording test.
 */
extern alias bbbstub;
extern alias mongostub;
using System.Net;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using MongoDB.Bson;
using MongoDB.Driver;
using Velvidor.Bbb.Api;

#pragma warning disable ASPDEPR008 // P2's Program builds on WebHost; its test host does the same.

namespace Velvidor.Tests.BbbApiLegacy;

/// <summary>
/// P2 (017) through its Startup in the test host (Development: no workers; the tests run their steps), against
/// stubs/mongo holding BBB's meteor database, stubs/bbb (which also serves the update script on loopback) and a
/// BBB file tree under a temporary folder.
/// </summary>
public sealed class LegacyHost : IDisposable
{
    /// <summary>
    /// Property initializers run before the constructor body, so Mongo, Bbb and Tree already exist
    /// when the settings below read their connection string, URL and paths.
    /// </summary>
    public mongostub::Velvidor.Stubs.Mongo.MongoStub Mongo { get; } = mongostub::Velvidor.Stubs.Mongo.MongoStub.Start(0);
    public WebApplication Bbb { get; } = bbbstub::Velvidor.Stubs.Bbb.BbbStub.Build("http://127.0.0.1:0", "legacy-secret");
    public string Tree { get; } = Directory.CreateTempSubdirectory("velvidor-p2-").FullName;
    public string Root => Path.Combine(Tree, "bigbluebutton");
    public TestServer Server { get; }
    public HttpClient Client { get; }
    public IMongoDatabase Meteor { get; }

    public LegacyHost()
    {
        // The route is added before StartAsync. The script only echoes "update" and its arguments,
        // so the UpdateApi test can see which arguments the server passed.
        Bbb.MapGet("/update.sh", () => "echo \"update $*\"");
        // The stub has to be started here, because Bbb.Urls.First() in the settings must give the
        // address it is really listening on.
        Bbb.StartAsync().GetAwaiter().GetResult();
        // The file holds "a=1", which Settings/Raw returns as the first entry. SettingsFiles:1
        // points at "missing", which is never created and so gives the not-found text in that
        // test.
        File.WriteAllText(Path.Combine(Tree, "bigbluebutton.properties"), "a=1");
        // Paths:0 (Root) and Paths:1 (log) are not created here. Files builds them for each test
        // that needs them.
        var settings = new Dictionary<string, string>
        {
            ["Logging:LogLevel:Default"] = "Warning",
            ["Mongo:Connection"] = Mongo.ConnectionString, ["Mongo:Database"] = "meteor",
            ["ApiSettings:ServerId"] = "p2-test", ["ApiSettings:ServerName"] = "p2 test", ["ApiSettings:Version"] = "1.0",
            ["ApiSettings:Paths:0:Name"] = "bigbluebutton", ["ApiSettings:Paths:0:Path"] = Root,
            ["ApiSettings:Paths:1:Name"] = "log", ["ApiSettings:Paths:1:Path"] = Path.Combine(Tree, "log"),
            ["ApiSettings:SettingsFiles:0:Path"] = Path.Combine(Tree, "bigbluebutton.properties"),
            ["ApiSettings:SettingsFiles:1:Path"] = Path.Combine(Tree, "missing"),
            ["ApiSettings:Url"] = Bbb.Urls.First(), ["ApiSettings:Secret"] = "legacy-secret",
            ["ApiSettings:UpdateUrl"] = Bbb.Urls.First() + "/update.sh",
            ["MetricsOptions:Url"] = "http://127.0.0.1:8086",
        };
        var builder = WebHost.CreateDefaultBuilder().UseStartup<Startup>().UseEnvironment("Development").UseContentRoot(AppContext.BaseDirectory)
            .ConfigureAppConfiguration(c => c.AddInMemoryCollection(settings))
            // No Redis here: the fixed Redis check would wait for its connect timeout on every health request.
            .ConfigureTestServices(s => s.PostConfigure<HealthCheckServiceOptions>(o => { foreach (var r in o.Registrations) r.Timeout = TimeSpan.FromMilliseconds(300); }));
        Server = new TestServer(builder);
        Client = Server.CreateClient();
        // A separate driver client on the same database lets tests seed and count documents
        // without going through the API.
        Meteor = new MongoClient(Mongo.ConnectionString).GetDatabase("meteor");
        SeedMeteor();
    }

    /// <summary>BBB 2's live data as its meteor database holds it (with the many fields the API does not read).</summary>
    private void SeedMeteor()
    {
        // Each anonymous object is turned into a BsonDocument as it stands, so field names keep
        // BBB's camel case.
        void Add(string collection, params object[] docs) => Meteor.GetCollection<BsonDocument>(collection).InsertMany(docs.Select(d => d.ToBsonDocument()));
        // Meeting int-1 is live and carries the fields the list reads. For example voiceProp gives
        // VoiceBridge 71234 and viewerPass gives AttendeePW "ap". Meeting int-2 is ended and has
        // only its name fields.
        Add("meetings",
            new { _id = "d1", meetingId = "int-1", meetingEnded = false, publishedPoll = false, meetingProp = new { name = "Physics", extId = "ext-1", intId = "int-1", isBreakout = false },
                  durationProps = new { duration = 0L, createdTime = 1700000000000L, createdDate = "Tue Nov 14 22:13:20 UTC 2023", timeRemaining = 0L },
                  password = new { moderatorPass = "mp", viewerPass = "ap" }, voiceProp = new { telVoice = 71234L, voiceConf = 71234L, dialNumber = "613-555-1234", muteOnStart = false },
                  systemProps = new { html5InstanceId = 1 }, layout = "smart" },
            new { _id = "d2", meetingId = "int-2", meetingEnded = true, meetingProp = new { name = "Chemistry", extId = "ext-2", intId = "int-2", isBreakout = false } });
        // In int-1, Ada (moderator) and Bob (viewer, guest) are online and Cem is offline. Online
        // counts are therefore 1 moderator, 1 listener and 2 participants, while Details lists all
        // three. Dan, in int-2, is offline.
        Add("users",
            new { _id = "u1", meetingId = "int-1", userId = "w1", name = "Ada", role = "MODERATOR", connectionStatus = "online", clientType = "HTML5", presenter = true, sortName = "ada" },
            new { _id = "u2", meetingId = "int-1", userId = "w2", name = "Bob", role = "VIEWER", connectionStatus = "online", clientType = "HTML5", guest = true },
            new { _id = "u3", meetingId = "int-1", userId = "w3", name = "Cem", role = "VIEWER", connectionStatus = "offline", clientType = "HTML5" },
            new { _id = "u4", meetingId = "int-2", userId = "w4", name = "Dan", role = "VIEWER", connectionStatus = "offline", clientType = "HTML5" });
        // v2 belongs to the meeting id "gone", which has no meeting, so int-1's video count stays
        // at 1.
        Add("video-streams", new { _id = "v1", meetingId = "int-1", userId = "w1", stream = "s1" }, new { _id = "v2", meetingId = "gone", userId = "w9", stream = "s9" });
        Add("voiceUsers", new { _id = "vo1", meetingId = "int-1", intId = "w1", voiceUserId = "1", callerName = "Ada", joined = true });
        Add("group-chat-msg", new { _id = "g1", meetingId = "int-1", message = "hi" }, new { _id = "g2", meetingId = "int-1", message = "ok" });
        // These values come back from Meeting/Details as Record true, Recording true and Time 12.
        Add("record-meetings", new { _id = "r1", meetingId = "int-1", record = true, recording = true, time = 12L, autoStartRecording = false, allowStartStopRecording = true, keepEvents = true });
    }

    /// <summary>
    /// The status is checked to be 200 even for replies whose Success is false, because the API
    /// reports refusals in the JSON body.
    /// </summary>
    public async Task<JsonNode> Get(string url)
    {
        var response = await Client.GetAsync("/velvidor/" + url);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonNode.Parse(await response.Content.ReadAsStringAsync());
    }

    /// <summary>The Data of a successful reply.</summary>
    public static JsonNode Ok(JsonNode response) => (bool)response["Success"] ? response["Data"] : throw new Xunit.Sdk.XunitException("Not a success: " + response.ToJsonString());

    /// <summary>A fresh BBB file tree of the given files (relative path, content).</summary>
    public void Files(params (string Path, string Content)[] files)
    {
        // Only the bigbluebutton and log folders are deleted, so bigbluebutton.properties at the
        // tree root survives for the settings tests.
        foreach (var dir in new[] { Root, Path.Combine(Tree, "log") }) if (Directory.Exists(dir)) Directory.Delete(dir, true);
        foreach (var (path, content) in files)
        {
            var full = Path.Combine(Tree, path);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            // Null content stands for a folder, for example a published recording that is only a
            // directory.
            if (content != null) File.WriteAllText(full, content); else Directory.CreateDirectory(full);
        }
    }

    public void Dispose()
    {
        // The server is disposed first, so nothing calls the BBB stub or Mongo after they are
        // gone. The tree is deleted last.
        Server.Dispose();
        Bbb.DisposeAsync().AsTask().GetAwaiter().GetResult();
        Mongo.Dispose();
        Directory.Delete(Tree, true);
    }
}

/// <summary>
/// Every class marked [Collection(nameof(LegacyCollection))] gets this single LegacyHost, and xUnit
/// runs those classes one after another rather than in parallel.
/// </summary>
[CollectionDefinition(nameof(LegacyCollection))]
public class LegacyCollection : ICollectionFixture<LegacyHost> { }
