/*
 * Exercises the API's meeting, recording, metric, file and settings endpoints over HTTP against a
 * shared ApiV3Host, plus one run of the stats step. Tests seed rows through host.Db or files under
 * the host's folders. They call the endpoints with an authorized client, or an unauthorized one
 * where an endpoint is open or must refuse, and read the JSON through Json and Ids. Because the
 * host and its database are shared, meetings are seeded once per process. The recording test also
 * compares its stats against a snapshot taken before it adds rows.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Bbb;
using Record = Velvidor.Bbb.Record;

namespace Velvidor.Tests.BbbApiV3;

/// <summary>P1's jobs through its HTTP API (and, for a worker, one run of its step).</summary>
[Collection(nameof(ApiV3Collection))]
public class ApiV3JobTests(ApiV3Host host)
{
    /// <summary>
    /// Lock object and flag that make SeedMeetings add its rows a single time. xUnit creates a new
    /// class instance per test, so both are static to outlive those instances.
    /// </summary>
    private static readonly object Seeded = new();
    private static bool meetings;

    private void SeedMeetings()
    {
        // The lock keeps two callers from both seeing the flag as false and seeding twice.
        lock (Seeded)
        {
            if (meetings) return;
            host.Db(db =>
            {
                // m-live has no EndedAt, while m-over has ended.
                db.Add(new Meeting { MeetingId = "m-live", ExtId = "ext-live", Name = "Physics live", IsBreakout = false });
                db.Add(new Meeting { MeetingId = "m-over", ExtId = "ext-over", Name = "Chemistry", EndedAt = DateTime.UtcNow, IsBreakout = false });
                // Both users of m-live are in the meeting, but only u1 gets a voice row.
                db.Add(new User { MeetingId = "m-live", UserId = "u1", Name = "Ada", Role = "MODERATOR", CurrentlyInMeeting = true, Joined = true });
                db.Add(new User { MeetingId = "m-live", UserId = "u2", Name = "Bob", Role = "VIEWER", CurrentlyInMeeting = true, Joined = true });
                db.Add(new UserVoice { MeetingId = "m-live", UserId = "u1", Joined = true, ListenOnly = false });
            });
            // The flag is set only after host.Db returns, so a seeding that throws is tried again
            // by the next test.
            meetings = true;
        }
    }

    /// <summary>
    /// Awaits the request, asserts HTTP 200 and parses the body. Any other status fails the test
    /// before JSON is read.
    /// </summary>
    private static async Task<JsonNode> Json(Task<HttpResponseMessage> request)
    {
        var response = await request;
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonNode.Parse(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Takes the named string field of each entry in items and sorts the values, so assertions do
    /// not depend on the order the server returns.
    /// </summary>
    private static string[] Ids(JsonNode result, string name) => result["items"].AsArray().Select(i => (string)i[name]).OrderBy(i => i).ToArray();

    [Fact]
    public async Task Meetings_SearchLiveAndList()
    {
        SeedMeetings();
        var client = host.CreateAuthorizedClient();
        // An empty search body matches both meetings. searchText narrows the result to the one
        // whose name contains Physics.
        Assert.Equal(["m-live", "m-over"], Ids(await Json(client.PostAsJsonAsync("/Meeting/Search", new { })), "meetingId"));
        Assert.Equal(["m-live"], Ids(await Json(client.PostAsJsonAsync("/Meeting/Search", new { searchText = "Physics" })), "meetingId"));
        var page = await Json(client.PostAsJsonAsync("/Meeting/Search", new { pageIndex = 2, pageSize = 1 }));
        // Page 2 of size 1 over two matches holds one item, while totalCount stays at the full 2.
        Assert.Equal((1, 2), (page["items"].AsArray().Count, (int)page["totalCount"]));
        var live = await Json(client.GetAsync("/Meeting/Live"));
        Assert.Equal(["m-live"], Ids(live, "meetingId"));
        // participantCount 2 counts u1 and u2.
        Assert.Equal(2, (int)live["items"][0]["participantCount"]);
        // The client without a token still gets 200 from Meeting/List, since Json asserts it.
        Assert.Equal(2, (int)(await Json(host.CreateClient().GetAsync("/Meeting/List")))["totalCount"]);
    }

    [Fact]
    public async Task Meetings_WithAttendees()
    {
        SeedMeetings();
        // ended=false keeps only m-live, so items[0] is that meeting.
        var details = await Json(host.CreateAuthorizedClient().PostAsJsonAsync("/Meeting/SearchWithDetails", new { ended = false }));
        // Ada talks on her microphone; Bob, with no voice row, only listens.
        Assert.Equal([("Ada", false), ("Bob", true)], details["items"][0]["attendees"].AsArray().Select(a => ((string)a["fullName"], (bool)a["isListeningOnly"])).OrderBy(n => n));
        // ListDetails answers the unauthenticated client too, with both meetings.
        var list = await Json(host.CreateClient().GetAsync("/Meeting/ListDetails"));
        Assert.Equal(2, list["items"].AsArray().Count);
    }

    [Fact]
    public async Task Meetings_DetailsExternalAndRunning()
    {
        SeedMeetings();
        var client = host.CreateAuthorizedClient();
        // Details and External look a meeting up by either id. IsRunning is true only for the
        // meeting without EndedAt.
        Assert.Equal("ext-live", (string)(await Json(client.GetAsync("/Meeting/Details?MeetingId=m-live")))["data"]["externalId"]);
        Assert.Equal("m-over", (string)(await Json(client.GetAsync("/Meeting/External?ExternalId=ext-over")))["data"]["meetingId"]);
        Assert.True((bool)(await Json(client.GetAsync("/Meeting/IsRunning?MeetingId=m-live")))["data"]);
        Assert.False((bool)(await Json(client.GetAsync("/Meeting/IsRunning?MeetingId=m-over")))["data"]);
    }

    [Fact]
    public async Task Meeting_Create_OnBbb()
    {
        // Creates the meeting through the API, which forwards it to the host's BBB server.
        var created = await Json(host.CreateAuthorizedClient().PostAsJsonAsync("/Meeting/Create", new { meetingID = "class-42", name = "Class 42" }));
        Assert.True((bool)created["success"], created.ToJsonString());
        Assert.Equal("class-42", (string)created["data"]["externalId"]);
        // Asks that BBB server directly, with its URL and the test secret, whether the meeting now
        // exists there.
        var info = await new Velvidor.Bbb.ApiClient.ApiClient(host.Bbb.Urls.First(), "test-secret").MeetingInfo("class-42");
        Assert.True(info.Success);
    }

    [Fact]
    public async Task Recordings_ListChangedStatsStates()
    {
        var client = host.CreateAuthorizedClient();
        // Reads Recording/Stats into four numbers: the overall total and three per-state counts.
        async Task<(int Total, int PublishedDone, int ArchivedProcess, int ArchivedTotal)> Stats()
        {
            var stats = (await Json(client.GetAsync("/Recording/Stats")))["data"];
            // Matches a state entry whether the enum was serialized by name or by number.
            JsonNode State(RecordState state) => stats["states"].AsArray().SingleOrDefault(s => s["state"].ToString() == state.ToString() || s["state"].ToString() == ((int)state).ToString());
            // A state missing from the stats counts as 0.
            int Count(RecordState state, string status) => (int?)State(state)?[status] ?? 0;
            return ((int)stats["total"], Count(RecordState.Published, "done"), Count(RecordState.Archived, "process"), Count(RecordState.Archived, "total"));
        }
        // Takes a snapshot first, because the shared database may already hold records. Later
        // checks compare against it.
        var before = await Stats();
        host.Db(db =>
        {
            // r-pub is Published, Done and flagged as changed. r-arc is Archived with Status
            // Process and is not flagged.
            db.Add(new Record { RecordId = "r-pub", Name = "Published one", State = RecordState.Published, Status = StateStatus.Done, StateChanged = true });
            db.Add(new Record { RecordId = "r-arc", Name = "Archived one", State = RecordState.Archived, Status = StateStatus.Process });
        });
        Assert.Contains("r-arc", Ids(await Json(client.GetAsync("/Recording/List?size=100")), "recordId"));
        // state=Published leaves r-arc out.
        var published = Ids(await Json(client.GetAsync("/Recording/List?state=Published&size=100")), "recordId");
        Assert.Contains("r-pub", published);
        Assert.DoesNotContain("r-arc", published);
        // Changed returns r-pub once and not on the next call, so reading the changes clears the
        // flag.
        Assert.Contains("r-pub", Ids(await Json(client.GetAsync("/Recording/Changed")), "recordId"));
        Assert.DoesNotContain("r-pub", Ids(await Json(client.GetAsync("/Recording/Changed")), "recordId"));
        // Each record counts once in the total and in its own state's status.
        Assert.Equal((before.Total + 2, before.PublishedDone + 1, before.ArchivedProcess + 1, before.ArchivedTotal + 1), await Stats());
        Assert.Contains("r-arc", Ids(await Json(client.GetAsync("/Recording/States?state=Archived")), "recordId"));
    }

    [Fact]
    public async Task Recordings_StateFiles()
    {
        // Creates recording/status/sanity under host.Root if needed and drops one marker in it.
        var status = Directory.CreateDirectory(Path.Combine(host.Root, "recording", "status", "sanity"));
        File.WriteAllText(Path.Combine(status.FullName, "r-files-presentation.done"), "");
        var files = await Json(host.CreateAuthorizedClient().GetAsync("/Recording/StateFiles?state=sanity"));
        // Single with a predicate, because other files may already be in that folder. The id is
        // the name before -presentation.
        var file = Assert.Single(files["items"].AsArray(), f => (string)f["recordId"] == "r-files");
        Assert.Equal("done", (string)file["result"]);
    }

    [Fact]
    public async Task Metrics_TodayDayCurrentClean()
    {
        // host.Run runs the stats step inside the host's services. ContinueWith rethrows a failure
        // so the test sees it, and otherwise yields 0 as the result.
        host.Run(sp => sp.GetRequiredService<IStatsService>().StartAsync().ContinueWith(t => t.Exception == null ? 0 : throw t.Exception));
        var client = host.CreateAuthorizedClient();
        Assert.NotEmpty((await Json(client.GetAsync("/Metric/Today")))["items"].AsArray());
        // The step's metric falls under today. A day three days back has none.
        Assert.NotEmpty((await Json(client.GetAsync($"/Metric/Day?day={DateTime.Today:yyyy-MM-dd}")))["items"].AsArray());
        Assert.Empty((await Json(client.GetAsync($"/Metric/Day?day={DateTime.Today.AddDays(-3):yyyy-MM-dd}")))["items"].AsArray());
        Assert.NotNull((await Json(client.GetAsync("/Metric/Current")))["data"]["metricId"]);
        // Clean reports success and leaves today's list empty.
        Assert.True((bool)(await Json(client.GetAsync("/Metric/Clean")))["isSuccess"]);
        Assert.Empty((await Json(client.GetAsync("/Metric/Today")))["items"].AsArray());
    }

    [Fact]
    public async Task Files_ViewDownloadUpdateUpload()
    {
        // The key bbb-web maps to bbb-web.properties in host.BbbPath, as View and Download show by
        // returning its content.
        var path = Path.Combine(host.BbbPath, "bbb-web.properties");
        File.WriteAllText(path, "a=1");
        var client = host.CreateAuthorizedClient();
        Assert.Equal("a=1", await client.GetStringAsync("/Files/View?key=bbb-web"));
        Assert.Equal("a=1", await client.GetStringAsync("/Files/Download?key=bbb-web"));

        // Update writes the new content and keeps the old content in a .bak whose name starts with
        // the file name and an underscore.
        var update = await Json(client.PostAsync("/Files/Update", new FormUrlEncodedContent(new Dictionary<string, string> { ["Key"] = "bbb-web", ["Content"] = "a=2", ["User"] = "ada/x" })));
        Assert.True((bool)update["isSuccess"], update.ToJsonString());
        Assert.Equal("a=2", File.ReadAllText(path));
        // Exactly one backup exists, holding the content from before the update.
        Assert.Equal("a=1", File.ReadAllText(Assert.Single(Directory.GetFiles(host.BbbPath, "bbb-web.properties_*.bak"))));

        await Task.Delay(1100); // backups are named to the second
        var form = new MultipartFormDataContent { { new ByteArrayContent("a=3"u8.ToArray()), "file", "bbb-web.properties" } };
        // Upload replaces the file from a multipart part named file.
        Assert.True((bool)(await Json(client.PostAsync("/Files/Upload?key=bbb-web&user=bob", form)))["isSuccess"]);
        Assert.Equal("a=3", File.ReadAllText(path));
        // Two backups now, the second one made by the upload.
        Assert.Equal(2, Directory.GetFiles(host.BbbPath, "bbb-web.properties_*.bak").Length);
        // An unknown key gives isSuccess false inside a 200 response, since Json requires 200.
        Assert.False((bool)(await Json(client.PostAsync("/Files/Update", new FormUrlEncodedContent(new Dictionary<string, string> { ["Key"] = "none" }))))["isSuccess"]);
    }

    [Fact]
    public async Task Settings2_ListsSections_WithToken_Else401_AndTheStartRegistersTheWorkers()
    {
        var settings = (await Json(host.CreateAuthorizedClient().GetAsync("/Settings/Settings2"))).AsArray();
        // At least one section has a non-empty name and at least one setting.
        Assert.Contains(settings, s => ((string)s["name"]).Length > 0 && s["settings"].AsArray().Count > 0);
        Assert.Equal(HttpStatusCode.Unauthorized, (await host.CreateClient().GetAsync("/Settings/Settings2")).StatusCode);
        // The host records the names of the workers its start registered, and exactly these three
        // are expected.
        Assert.Equal(["MetricWorker", "RecordingWorker", "ScanWorker"], host.Workers.Order());
    }
}
