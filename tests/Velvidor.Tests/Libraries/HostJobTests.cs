/*
 * Drives the example module host end to end through its shared fixture. Plain HTTP calls cover
 * health, metrics, uploads, the Records controller and the meetings table, and a SignalR
 * connection to /tasks runs a background task. Responses are read through Json and forms are built
 * by Form. The tests share one host and its stores, so each uses record ids and meeting ids of its
 * own.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Options;
using Velvidor.Bbb;
using Velvidor.Tasking;
using Record = Velvidor.Bbb.Record;

namespace Velvidor.Tests.Libraries;

/// <summary>The library jobs of the examples' module host, through its HTTP endpoints and the tasks hub.</summary>
[Collection(nameof(ExampleHostCollection))]
public class HostJobTests(ExampleHostFixture host)
{
    /// <summary>
    /// Checks the status first, so a failed call reports its status code instead of a JSON parse
    /// error.
    /// </summary>
    private async Task<JsonNode> Json(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonNode.Parse(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Keeps the pairs in the given order, repeated keys included; indexed keys such as
    /// "[0].RecordId" let the same helper post a list for model binding.
    /// </summary>
    private static FormUrlEncodedContent Form(params (string, string)[] values)
        => new(values.Select(v => new KeyValuePair<string, string>(v.Item1, v.Item2)));

    [Fact]
    public async Task Health_and_alive_run_the_configured_checks()
    {
        // Redis, disk, a writable folder and the host's own URL, all on this machine.
        Assert.Equal("Healthy", await host.Client.GetStringAsync("/health"));
        Assert.Equal("Healthy", await host.Client.GetStringAsync("/alive"));
    }

    [Fact]
    public async Task Prometheus_scrape_endpoint_shows_the_request_instrumentation()
    {
        // One request goes first, so the duration counter has a sample before the scrape.
        await host.Client.GetAsync("/alive");
        var metrics = await host.Client.GetStringAsync("/metrics");
        Assert.Contains("service_name=\"velvidor-examples\"", metrics);
        Assert.Contains("http_server_request_duration_seconds_count{", metrics);
    }

    [Fact]
    public async Task Tasks_hub_runs_the_handed_in_task_and_stores_its_result()
    {
        var events = new List<(string Name, TaskModel Task)>();
        var ended = new TaskCompletionSource<TaskModel>();
        var hub = new HubConnectionBuilder()
            .WithUrl(host.Url + "/tasks", o => o.AccessTokenProvider = () => Task.FromResult(host.Token()))
            .Build();
        foreach (var name in new[] { "Starting", "Started", "Progress" })
            hub.On<TaskModel>(name, t => { lock (events) events.Add((name, t)); });
        // TrySetResult keeps the first Ended and ignores any later one instead of throwing.
        hub.On<TaskModel>("Ended", t => ended.TrySetResult(t));
        var pong = new TaskCompletionSource<string>();
        hub.On<string>("Pong", p => pong.TrySetResult(p));
        await hub.StartAsync();

        await hub.InvokeAsync("Ping", "hello");
        Assert.Equal("TasksHub --> hello", await pong.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        // Listen comes before Start, so this connection already receives the "count" task's events
        // when they are sent.
        await hub.InvokeAsync("Listen", "count");
        await hub.InvokeAsync("Start", "count", "3");
        // The 10-second limit makes a task that never ends fail the test rather than hang it.
        var result = await ended.Task.WaitAsync(TimeSpan.FromSeconds(10));
        await hub.DisposeAsync();

        Assert.True(result.IsSuccess);
        Assert.Equal("7", result.UserId);
        // The hub sends Starting twice (to the group, then through Notify); the last Progress is "saving the result".
        Assert.Equal(["Starting", "Starting", "Started", "Progress", "Progress", "Progress", "Progress"], events.Select(e => e.Name));
        // A fresh store over the same TasksPath reads the result from disk, so this checks what
        // was saved, not what the hub holds; counting to 3 stored the items 1, 2, 3.
        var stored = await new FileTaskResultStore(Options.Create(new VelvidorTaskingOptions { LogPath = host.TasksPath })).FindMapAsync<int>(result.Id);
        Assert.Equal([1, 2, 3], stored.Items);
        // Results are filed under the task id's folder, one JSON file per run id.
        Assert.True(File.Exists(Path.Combine(host.TasksPath, "count", $"{result.Id}.json")));
    }

    [Fact]
    public async Task Uploads_are_served_back_at_their_url()
    {
        var form = new MultipartFormDataContent { { new ByteArrayContent("hello"u8.ToArray()), "file", "note.txt" } };
        // The upload answer is an array; its first entry describes note.txt.
        var upload = (await Json(await host.Client.PostAsync("/upload?container=docs", form)))[0];
        Assert.True((bool)upload["isSuccess"]);
        // The URL joins the host, the storage path, "host", the container from the query string
        // and the file name.
        Assert.Equal($"{host.Url}/storage/Uploads/host/docs/note.txt", (string)upload["fileUrl"]);
        Assert.Equal("hello", await host.Client.GetStringAsync((string)upload["fileUrl"]));
    }

    [Fact]
    public async Task Entity_controller_serves_each_action_over_the_record_service()
    {
        var created = await Json(await host.Client.PostAsync("/Records/Create", Form(("RecordId", "rec-crud"), ("MeetingId", "m1"), ("Name", "First"))));
        Assert.Equal("rec-crud", (string)created["data"]);
        // Rename answers with a bare number instead of a wrapped result.
        Assert.Equal(1, (int)await Json(await host.Client.PostAsync("/Records/Rename?id=rec-crud&name=Renamed", null)));
        Assert.Equal("Renamed", (string)(await Json(await host.Client.GetAsync("/Records/View?id=rec-crud")))["data"]["name"]);
        Assert.Equal("m1", (string)(await Json(await host.Client.GetAsync("/Records/Edit?id=rec-crud")))["data"]["meetingId"]);
        // Update moves the record to meeting m2 and renames it, which the search below then finds
        // by its new name.
        Assert.True((bool)(await Json(await host.Client.PostAsync("/Records/Update", Form(("RecordId", "rec-crud"), ("MeetingId", "m2"), ("Name", "Updated")))))["isSuccess"]);
        var search = await Json(await host.Client.PostAsync("/Records/Search", Form(("SearchText", "Updated"))));
        Assert.Equal("m2", (string)search["items"][0]["meetingId"]);
        // A BBB record is neither cancellable nor soft-deleted: cancel and return warn, delete removes it.
        Assert.Equal("Kayıt iptal edilebilir değil !", (string)(await Json(await host.Client.GetAsync("/Records/Cancel?id=rec-crud")))["message"]);
        Assert.Equal("Kayıt geri alınabilir değil !", (string)(await Json(await host.Client.GetAsync("/Records/Return?id=rec-crud")))["message"]);
        Assert.True((bool)(await Json(await host.Client.DeleteAsync("/Records/Delete?id=rec-crud")))["isSuccess"]);
        Assert.False((bool)(await Json(await host.Client.GetAsync("/Records/View?id=rec-crud")))["isSuccess"]);
    }

    [Fact]
    public async Task Create_all_stores_the_records_after_a_failed_one()
    {
        Assert.True((bool)(await Json(await host.Client.PostAsync("/Records/Create", Form(("RecordId", "rec-used"), ("MeetingId", "m1"), ("Name", "Used")))))["isSuccess"]);
        // The second item reuses rec-used, created just above, so only it fails while the first
        // and third are still stored.
        var all = await Json(await host.Client.PostAsync("/Records/CreateAll", Form(("[0].RecordId", "rec-all-1"), ("[0].MeetingId", "m1"), ("[0].Name", "One"),
            ("[1].RecordId", "rec-used"), ("[1].MeetingId", "m1"), ("[1].Name", "Again"), ("[2].RecordId", "rec-all-3"), ("[2].MeetingId", "m1"), ("[2].Name", "Three"))));
        Assert.Equal([true, false, true], all["results"].AsArray().Select(r => (bool)r["isSuccess"]));
        Assert.Equal("Three", (string)(await Json(await host.Client.GetAsync("/Records/View?id=rec-all-3")))["data"]["name"]);
    }

    [Fact]
    public async Task Meetings_table_pages_and_orders_the_meeting_search()
    {
        host.Db(db =>
        {
            foreach (var name in new[] { "Algebra", "Biology", "Chemistry", "Drawing", "Economics" })
                db.Add(new Meeting { MeetingId = "dt-" + name, ExtId = "ext-" + name, Name = name, IsBreakout = false });
        });
        // Worked example: ordered by Name descending, the five names run Economics, Drawing,
        // Chemistry, Biology, Algebra; start 2 skips two and length 2 takes Chemistry and Biology;
        // draw is echoed as sent.
        var table = await Json(await host.Client.PostAsync("/meetings/table", Form(("draw", "4"), ("start", "2"), ("length", "2"),
            ("order[0][column]", "0"), ("order[0][dir]", "desc"), ("columns[0][data]", "Name"), ("search[value]", ""))));
        Assert.Equal(4, (int)table["draw"]);
        // recordsTotal counts all five meetings, not the two on this page.
        Assert.Equal(5, (int)table["recordsTotal"]);
        Assert.Equal(["Chemistry", "Biology"], table["data"].AsArray().Select(m => (string)m["meetingName"]));
    }
}
