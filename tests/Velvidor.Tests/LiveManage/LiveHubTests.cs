/*
 * Tests the /live hub, the dashboard and the cascading lists of the LiveManage program against a
 * shared host seeded for them, plus a worker run on a host that keeps its workers.
 * LiveDashboardHost adds its seed after the base host has started; LiveWorkersHost only switches
 * KeepWorkers on, and each host is shared by its own test collection. Hub tests register a handler
 * per server message before invoking, await it with a 10-second limit through On and Sent, and
 * check the company-1 data the seed puts in place.
 */
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Data;
using Velvidor.Live.Data;

namespace Velvidor.Tests.LiveManage;

/// <summary>
/// P3 on a live session of the seeded class (ImportKey live-501, 1 moderator and 5 viewers),
/// a checked server (7, not tracked, so the workers leave it), one of another company (8) and a session log.
/// </summary>
public class LiveDashboardHost : LiveManageHost
{

    public override async Task InitializeAsync()
    {
        // The base start comes first: it builds the server and its databases, which the seed below
        // writes to.
        await base.InitializeAsync();
        using var scope = Scope();
        var tdb = scope.ServiceProvider.GetRequiredService<TDb>();
        // The meeting is saved in TDb before SyncAllAsync runs on LiveDb, so the procedure runs
        // over a database that already holds it.
        tdb.BbbMeeting.Add(new BbbMeeting { CompanyId = 1, ProviderId = 1, VClassId = 1, VClassKey = Guid.NewGuid(), MeetingId = "live-501", MId = 501, Status = 3, CDate = DateTime.Now });
        tdb.SaveChanges();
        var live = scope.ServiceProvider.GetRequiredService<LiveDb>();
        await live.Procedures.SyncAllAsync();
        // These counts, one moderator and five viewers in session 501, are the totals the hub and
        // LiveData tests expect.
        live.SessionStats.Add(new Live.Data.Entity.SessionStats { SessionId = 501, CompanyId = 1, ModeratorsCount = 1, ViewerCount = 5, SDateStart = DateTime.Now });
        var tenant = live.Tenant.First(t => t.CompanyId == 1).TenantId;
        live.Server.Add(new Live.Data.Entity.Server { ServerId = 7, CompanyId = 1, TenantId = tenant, Name = "bbb7", Url = "http://127.0.0.1:9", Secret = "s", Tracking = false, Enable = true, Order = 1 });
        live.ServerLive.Add(new Live.Data.Entity.ServerLive { ServerId = 7, CompanyId = 1, SessionCount = 1, ViewerCount = 5, Checked = true, CheckedDate = DateTime.Now });
        live.Company.Add(new Live.Data.Entity.Company { CompanyId = 2, CompanyName = "Başka Kurum", OrderIndex = 2, Enable = true });
        live.Server.Add(new Live.Data.Entity.Server { ServerId = 8, CompanyId = 2, TenantId = tenant, Name = "bbb8", Url = "http://127.0.0.1:9", Secret = "s", Tracking = false, Enable = true, Order = 1 });
        live.ServerLive.Add(new Live.Data.Entity.ServerLive { ServerId = 8, CompanyId = 2, Checked = true, CheckedDate = DateTime.Now });
        live.SessionLog.Add(new Live.Data.Entity.SessionLog { CompanyId = 1, SessionId = 501, LogDate = DateTime.Now, LogType = "Session.Started", LogDesc = "Başladı 501" });
        live.SaveChanges();
    }

    /// <summary>A SignalR client of /live over long polling (no request is current when the hub runs).</summary>
    public HubConnection Hub() => new HubConnectionBuilder().WithUrl("https://localhost/live", o =>
    {
        // Requests go through the TestServer's in-memory handler instead of a network socket.
        o.HttpMessageHandlerFactory = _ => Server.CreateHandler();
        o.Transports = HttpTransportType.LongPolling;
    }).Build();
}

[CollectionDefinition(nameof(LiveDashboardCollection))]
public class LiveDashboardCollection : ICollectionFixture<LiveDashboardHost>;

/// <summary>The same with the program's four workers running.</summary>
public class LiveWorkersHost : LiveDashboardHost
{
    /// <summary>
    /// Set in the constructor, so it holds before InitializeAsync builds the server.
    /// </summary>
    public LiveWorkersHost() { KeepWorkers = true; }
}

[CollectionDefinition(nameof(LiveWorkersCollection))]
public class LiveWorkersCollection : ICollectionFixture<LiveWorkersHost>;

[Collection(nameof(LiveDashboardCollection))]
public class LiveHubTests(LiveDashboardHost host)
{
    private static TaskCompletionSource<JsonElement> On(HubConnection hub, string name)
    {
        // RunContinuationsAsynchronously keeps the test's continuation off the hub's receive loop;
        // TrySetResult keeps only the first message.
        var got = new TaskCompletionSource<JsonElement>(TaskCreationOptions.RunContinuationsAsynchronously);
        hub.On<JsonElement>(name, e => got.TrySetResult(e));
        return got;
    }

    /// <summary>
    /// A missing message fails after 10 seconds instead of hanging the test.
    /// </summary>
    private static Task<JsonElement> Sent(TaskCompletionSource<JsonElement> got) => got.Task.WaitAsync(TimeSpan.FromSeconds(10));

    [Fact]
    public async Task Hub_methods_answer_the_callers_company_over_long_polling()
    {
        await using var hub = host.Hub();
        // Handlers are registered before StartAsync and before each invoke, so no message is lost
        // to a late registration.
        var logs = On(hub, "LogsLoad");
        await hub.StartAsync();

        // LoadServices with RecordService answers through LogsLoad, carrying the seeded session
        // log.
        await hub.InvokeAsync("LoadServices", "RecordService");
        Assert.Contains((await Sent(logs)).EnumerateArray(), l => l.GetProperty("logDesc").GetString() == "Başladı 501");

        var live = On(hub, "LiveLoad");
        await hub.InvokeAsync("LoadServices", "LiveService,Live,Logs");
        var stats = await Sent(live);
        // Worked example: one session (501) with one moderator and five viewers gives (1, 1, 5).
        Assert.Equal((1, 1, 5), (stats.GetProperty("sessionCount").GetInt32(), stats.GetProperty("moderatorsCount").GetInt32(), stats.GetProperty("viewerCount").GetInt32()));
        Assert.Equal(5, (await hub.InvokeAsync<JsonElement>("LiveData")).GetProperty("viewerCount").GetInt32());
        Assert.Contains((await hub.InvokeAsync<JsonElement>("LogsData")).EnumerateArray(), l => l.GetProperty("sessionId").GetInt32() == 501);

        // A second handler for LiveLoad is added; the first one's task is already complete, so
        // only the new one records the next message.
        live = On(hub, "LiveLoad");
        await hub.InvokeAsync("LiveUpdate");
        Assert.Equal(1, (await Sent(live)).GetProperty("sessionCount").GetInt32());
        logs = On(hub, "LogsLoad");
        await hub.InvokeAsync("LogsUpdate");
        Assert.NotEmpty((await Sent(logs)).EnumerateArray());

        var servers = On(hub, "LoadServers");
        await hub.InvokeAsync("LoadServers");
        // Only object entries are kept, since the list can hold other kinds of element.
        var list = (await Sent(servers)).EnumerateArray().Where(s => s.ValueKind == JsonValueKind.Object).ToList();
        // Server 8 belongs to company 2, so this company-1 caller does not get it.
        Assert.DoesNotContain(list, s => s.GetProperty("serverId").GetInt32() == 8);
        var server = list.Single(s => s.GetProperty("serverId").GetInt32() == 7);
        Assert.Equal((1, true), (server.GetProperty("sessionCount").GetInt32(), server.GetProperty("checked").GetBoolean()));

        var updated = On(hub, "UpdateServer");
        // The anonymous object's camelCase fields reach the hub, and the reply echoes the new
        // sessionCount of 2.
        await hub.InvokeAsync("UpdateServer", new { serverId = 7, sessionCount = 2 });
        Assert.Equal(2, (await Sent(updated)).GetProperty("sessionCount").GetInt32());
    }

    [Fact]
    public async Task Dashboard_renders_its_widgets_and_LiveData_gives_the_totals()
    {
        var client = await host.SignInAsync();
        var html = WebUtility.HtmlDecode(await client.GetStringAsync("/"));
        foreach (var part in new[] { "id=\"liveApp\"", "/lib/signalr/signalr.js", "live.roomCount", "Sunucular", "Son İşlemler", "Başladı 501", "Servisler", "Bugün", "Katılımcılar", "/js/Home.js" })
            Assert.Contains(part, html);
        // Unlike the About page, the dashboard has no breadcrumb.
        Assert.DoesNotContain("<ol class=\"breadcrumb\">", html);

        // LiveData is read without sign-in, and its properties come back in PascalCase, unlike the
        // hub's camelCase.
        var data = JsonDocument.Parse(await host.Client().GetStringAsync("/Home/LiveData")).RootElement;
        Assert.Equal((1, 5, 1), (data.GetProperty("SessionCount").GetInt32(), data.GetProperty("ViewerCount").GetInt32(), data.GetProperty("MeetingCount").GetInt32()));
    }

    [Fact]
    public async Task Cascading_lists_follow_department_then_unit()
    {
        var client = await host.SignInAsync();
        // Joins each item's Text with commas, so an empty list gives an empty string.
        async Task<string> Texts(string url) => string.Join(",", JsonDocument.Parse(await client.GetStringAsync(url)).RootElement.EnumerateArray().Select(i => i.GetProperty("Text").GetString()));
        Assert.Equal("Bilgisayar Mühendisliği", await Texts("/Home/DepartmentList/0"));
        Assert.Equal("Bilgisayar Mühendisliği Lisans", await Texts("/Home/UnitList/1"));
        Assert.Equal("Programlamaya Giriş", await Texts("/Home/CourseList/1"));
        // An id with no units gives an empty list.
        Assert.Equal("", await Texts("/Home/UnitList/99"));
    }
}

[Collection(nameof(LiveWorkersCollection))]
public class LiveWorkerRunTests(LiveWorkersHost host)
{
    [Fact]
    public async Task RunService_runs_the_named_worker_whose_pushes_reach_the_page()
    {
        await using var hub = host.Hub();
        var progress = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        // Only StatsService's progress is kept, so the first report, 0, gives "StatsService0".
        hub.On<string, int>("Progress", (name, p) => { if (name == "StatsService") progress.TrySetResult(name + p); });
        var finished = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        hub.On("StatsFinished", () => finished.TrySetResult());
        await hub.StartAsync();
        await hub.InvokeAsync("LoadServices", "StatsService");

        var client = await host.SignInAsync();
        // RunService runs the worker during the request; the 5-second waits below are shorter than
        // the loop's 20-second delay, so a pass comes from this call.
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Home/RunService?service=StatsService")).StatusCode);

        // Sent while the request ran; the next poll brings them (the worker's own loop waits 20 s before its first run).
        Assert.Equal("StatsService0", await progress.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        await finished.Task.WaitAsync(TimeSpan.FromSeconds(5));
    }
}
