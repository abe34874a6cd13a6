using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using MongoDB.Bson;
using MongoDB.Driver;
using Velvidor.Bbb.Entity;
using static Velvidor.Tests.BbbApiLegacy.LegacyHost;

namespace Velvidor.Tests.BbbApiLegacy;

/// <summary>P2's server, meeting, settings and hosting jobs through its HTTP API.</summary>
[Collection(nameof(LegacyCollection))]
public class LegacyJobTests(LegacyHost host)
{
    private long Count(string collection) => host.Meteor.GetCollection<BsonDocument>(collection).CountDocuments(FilterDefinition<BsonDocument>.Empty);

    [Fact]
    public async Task Server_InfoDetailsDeviceDrivesAppsUpdateApi()
    {
        await host.Get("Server/CleanUp");
        var info = Ok(await host.Get("Server/Info"));
        Assert.Equal(("p2-test", "p2 test", "Development", Environment.ProcessorCount), ((string)info["ServerId"], (string)info["ServerName"], (string)info["EnvirementName"], (int)info["ProcessorCount"]));
        Assert.True((double)info["MemoryTotal"] > 0 && (double)info["StorageTotal"] > 0);
        Assert.Equal((string)info["Id"], (string)Ok(await host.Get("Server/Info"))["Id"]); // stored once, then found
        // UpdateInfo rewrites the one stored server document.
        Assert.Equal((string)info["Id"], (string)Ok(await host.Get("Server/UpdateInfo"))["Id"]);
        Assert.Equal(1, Count("Server"));
        // Also when that document was stored under another ServerId.
        await host.Get("Server/CleanUp");
        var servers = host.Meteor.GetCollection<ServerEntity>("Server");
        servers.InsertOne(new ServerEntity { Id = ObjectId.GenerateNewId().ToString(), ServerId = "p2-old" });
        await host.Get("Server/UpdateInfo");
        Ok(await host.Get("Server/Info"));
        Assert.Equal("p2-test", Assert.Single(servers.Find(FilterDefinition<ServerEntity>.Empty).ToList()).ServerId);

        var device = Ok(await host.Get("Server/Device"));
        Assert.InRange((int)device["Memory"], 1, 100);
        Assert.True((double)device["MemoryTotal"] >= (double)device["MemoryFree"]);
        Assert.Contains(Ok(await host.Get("Server/Drives")).AsArray(), d => (string)d["Name"] == "/");
        Assert.NotNull(Ok(await host.Get("Server/Apps")));
        Assert.Equal((string)info["MachineName"], (string)Ok(await host.Get("Server/Details"))["MachineName"]);

        // The update script comes from the set URL (here stubs/bbb) and runs with the fixed arguments.
        Assert.Equal("update -v xenial-22\n", (string)Ok(await host.Get("Server/UpdateApi")));
    }

    [Fact]
    public async Task Server_CleanUp_KeepsRecordsUnlessAll()
    {
        await host.Get("Server/Info");
        host.Meteor.GetCollection<BsonDocument>("Record").InsertOne(new BsonDocument { ["RecordId"] = "r-clean", ["State"] = 1 });
        Assert.True((bool)(await host.Get("Server/CleanUp"))["Success"]);
        Assert.Equal((0L, true), (Count("Server"), Count("Record") > 0));
        Assert.True((bool)(await host.Get("Server/CleanUp?all=true"))["Success"]);
        Assert.Equal(0, Count("Record"));
    }

    [Fact]
    public async Task Meetings_ListWithCounts()
    {
        var list = await host.Get("Meeting/List");
        Assert.Equal(2, (int)list["Total"]);
        var live = Assert.Single(Ok(list).AsArray(), m => (string)m["MeetingId"] == "int-1");
        // Online users only for the counts; the stream of a meeting that is gone is not this meeting's.
        Assert.Equal(("ext-1", "Physics", true, 1, 1, 2), ((string)live["ExternalId"], (string)live["MeetingName"], (bool)live["Running"], (int)live["ModeratorsCount"], (int)live["ListenerCount"], (int)live["ParticipantCount"]));
        Assert.Equal((1, 1, 2, 71234L, "ap", true), ((int)live["VideoCount"], (int)live["VoiceCount"], (int)live["MessageCount"], (long)live["VoiceBridge"], (string)live["AttendeePW"], (bool)live["HasUserJoined"]));
        var ended = Ok(list).AsArray().Single(m => (string)m["MeetingId"] == "int-2");
        Assert.Equal((false, 0, false), ((bool)ended["Running"], (int)ended["ParticipantCount"], (bool)ended["HasUserJoined"]));
    }

    [Fact]
    public async Task Meetings_DetailsExternalRunning()
    {
        var all = Ok(await host.Get("Meeting/ListDetails")).AsArray();
        Assert.Equal(["int-1", "int-2"], all.Select(m => (string)m["MeetingId"]).Order());
        var details = Ok(await host.Get("Meeting/Details?MeetingId=int-1"));
        // Attendees are every user of the meeting, offline ones too.
        Assert.Equal(["Ada", "Bob", "Cem"], details["Attendees"].AsArray().Select(a => (string)a["FullName"]).Order());
        Assert.True((bool)details["Attendees"].AsArray().Single(a => (string)a["FullName"] == "Bob")["IsGuest"]);
        Assert.Equal((true, true, 12L), ((bool)details["RecordingProps"]["Record"], (bool)details["Recording"], (long)details["RecordingProps"]["Time"]));
        Assert.Equal("int-2", (string)Ok(await host.Get("Meeting/External?ExternalId=ext-2"))["MeetingId"]);
        foreach (var missing in new[] { "Meeting/Details?MeetingId=none", "Meeting/External?ExternalId=none" })
        {
            var response = await host.Get(missing);
            Assert.False((bool)response["Success"]);
            Assert.Null(response["Data"]);
            Assert.EndsWith(".warning", (string)response["MessageKey"]);
        }
        foreach (var (id, running) in new[] { ("int-1", true), ("int-2", false), ("none", false) })
            Assert.Equal(running, (bool)Ok(await host.Get("Meeting/Running?MeetingId=" + id)));
    }

    [Fact]
    public async Task Meeting_Create_OnBbb()
    {
        async Task<JsonNode> Create(object meeting) => JsonNode.Parse(await (await host.Client.PostAsJsonAsync("/velvidor/Meeting/Create", meeting)).Content.ReadAsStringAsync());
        var created = Ok(await Create(new { meetingID = "p2-class", name = "P2 class", attendeePW = "ap", moderatorPW = "mp" }));
        var info = await new Velvidor.Bbb.ApiClient.ApiClient(host.Bbb.Urls.First(), "legacy-secret").MeetingInfo("p2-class");
        Assert.Equal(("p2-class", info.Data.MeetingId, "P2 class", "ap"), ((string)created["ExternalId"], (string)created["MeetingId"], info.Data.MeetingName, info.Data.AttendeePW));
        var refused = await Create(new { name = "no id" });
        Assert.Equal((false, "velvidor.bbb.meetingcreate.missingParamMeetingID"), ((bool)refused["Success"], (string)refused["MessageKey"]));
    }

    [Fact]
    public async Task Settings_RawAndSettings2()
    {
        var raw = (await host.Get("Settings/Raw")).AsArray();
        Assert.Equal(["a=1", "File Not Found !"], raw.Select(f => (string)f["Content"]));
        var sections = (await host.Get("Settings/Settings2")).AsArray();
        Assert.Equal(["BbbWeb", "Nginx", "Client", "FreeSWITCH", "Html5Client"], sections.Select(s => (string)s["Name"]));
        Assert.Equal(3, sections[0]["Settings"].AsArray().Count);
    }

    [Fact]
    public async Task Hosting_HealthMetricsAndSwagger()
    {
        var held = new byte[150 * 1024 * 1024]; // past the Memory check's 100 MB in every call below, whatever else the process holds
        var health = await host.Client.GetAsync("/velvidor/healthz");
        var checks = JsonNode.Parse(await health.Content.ReadAsStringAsync());
        Assert.Equal(["Memory", "Redis", "Storage"], checks["entries"].AsObject().Select(e => e.Key).Order());
        // Whatever this machine has, the overall status is the worst entry's, and each endpoint reports that one.
        string[] order = ["Healthy", "Degraded", "Unhealthy"];
        var status = checks["entries"].AsObject().Select(e => (string)e.Value["status"]).MaxBy(s => Array.IndexOf(order, s));
        Assert.Equal(status, (string)checks["status"]);
        Assert.Equal(status == "Unhealthy" ? HttpStatusCode.ServiceUnavailable : HttpStatusCode.OK, health.StatusCode);
        Assert.Equal(status, await (await host.Client.GetAsync("/velvidor/health")).Content.ReadAsStringAsync());
        Assert.Equal(status, (string)(await host.Get("healthchecks-api"))[0]["status"]);
        GC.KeepAlive(held);

        await host.Get("Server/Info");
        var metrics = await host.Client.GetStringAsync("/velvidor/metrics");
        Assert.Contains("InfoCounter", metrics);
        Assert.Contains("route:GET Server/Info", metrics);

        var swagger = await host.Get("swagger/v1/swagger.json");
        Assert.Equal("Velvidor Bigbluebutton Extended API", (string)swagger["info"]["title"]);
        Assert.True(swagger["paths"].AsObject().ContainsKey("/Recording/StateFiles"));
        Assert.Contains("/velvidor/swagger/v1/swagger.json", await host.Client.GetStringAsync("/velvidor/swagger/index.js"));
    }
}
