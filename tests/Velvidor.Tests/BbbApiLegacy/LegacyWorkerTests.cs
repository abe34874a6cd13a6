/*
 * Runs one step of each background job directly, then reads what it wrote back through the API.
 * Each test seeds the host's MongoDB collections or its BigBlueButton file tree, runs a single
 * pass of the metric service, the scan service or the recording manager's published scan, and
 * checks both the files or documents left behind and what the endpoints report about them. All
 * tests share one LegacyHost through the collection, so each first clears the collections or
 * writes the files it depends on. Events supplies one meeting with a known timeline to the scan
 * and post-processing tests.
 */
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using MongoDB.Bson;
using MongoDB.Driver;
using Velvidor.Bbb;
using Velvidor.Bbb.Api;
using Velvidor.Bbb.Entity;
using static Velvidor.Tests.BbbApiLegacy.LegacyHost;

namespace Velvidor.Tests.BbbApiLegacy;

/// <summary>P2's metric, recording and post-processing jobs: one step of each worker, then the API over what it wrote.</summary>
[Collection(nameof(LegacyCollection))]
public class LegacyWorkerTests(LegacyHost host)
{
    /// <summary>
    /// Builds a new T through ActivatorUtilities, which resolves its constructor arguments from the
    /// test server's service provider, so each call gets a fresh instance wired to the server's own
    /// services.
    /// </summary>
    private T Worker<T>() => ActivatorUtilities.CreateInstance<T>(host.Server.Services);

    /// <summary>
    /// One meeting whose external id is the argument and whose internal id adds -int. In seconds
    /// from the first join: w1 (external user e1) joins at 0 and leaves at 600, w2 (e2) joins at
    /// 300 and leaves at 900, w3 (e1 again) joins at 1200 and never leaves, and the meeting ends at
    /// 1800 with reason ENDED_FROM_API.
    /// </summary>
    private static string Events(string externalId) => $"""
        <recording bbb_version="2.4.9" meeting_id="{externalId}-int">
          <meeting id="{externalId}-int" externalId="{externalId}" name="Algebra" breakout="false"/>
          <event timestamp="1" module="PARTICIPANT" eventname="ParticipantJoinEvent"><timestampUTC>1704103200000</timestampUTC><date>2024-01-01T10:00:00</date><userId>w1</userId><externalUserId>e1</externalUserId><name>Ada</name><role>MODERATOR</role></event>
          <event timestamp="2" module="PARTICIPANT" eventname="ParticipantJoinEvent"><timestampUTC>1704103500000</timestampUTC><date>2024-01-01T10:05:00</date><userId>w2</userId><externalUserId>e2</externalUserId><name>Bob</name><role>VIEWER</role></event>
          <event timestamp="3" module="PARTICIPANT" eventname="ParticipantLeftEvent"><timestampUTC>1704103800000</timestampUTC><date>2024-01-01T10:10:00</date><userId>w1</userId></event>
          <event timestamp="4" module="PARTICIPANT" eventname="ParticipantLeftEvent"><timestampUTC>1704104100000</timestampUTC><date>2024-01-01T10:15:00</date><userId>w2</userId></event>
          <event timestamp="5" module="PARTICIPANT" eventname="ParticipantJoinEvent"><timestampUTC>1704104400000</timestampUTC><date>2024-01-01T10:20:00</date><userId>w3</userId><externalUserId>e1</externalUserId><name>Ada</name><role>MODERATOR</role></event>
          <event timestamp="6" module="PARTICIPANT" eventname="EndAndKickAllEvent"><timestampUTC>1704105000000</timestampUTC><date>2024-01-01T10:30:00</date><reason>ENDED_FROM_API</reason></event>
        </recording>
        """;

    [Fact]
    public async Task Metrics_WorkerStep_ThenTodayDayCurrentClean()
    {
        // Clears metrics first, because the host and its database are shared by every test in the
        // collection.
        await host.Get("Metric/Clean");
        var yesterday = DateTime.Today.AddDays(-1);
        // A metric stamped at noon yesterday belongs to a past day, which the step moves out of
        // the collection into a dated JSON file.
        host.Meteor.GetCollection<MetricEntity>("Metrics").InsertOne(new MetricEntity { MetricId = "old", ServerId = "p2-test", MetricDate = yesterday.AddHours(12) });
        // Record is emptied and refilled so the record counts below are exact.
        host.Meteor.GetCollection<BsonDocument>("Record").DeleteMany(FilterDefinition<BsonDocument>.Empty);
        // m1 and m2 are Processed and m3 is Published. Only m1 has Status Process.
        host.Meteor.GetCollection<RecordEntity>("Record").InsertMany([
            new() { RecordId = "m1", State = RecordState.Processed, Status = StateStatus.Process },
            new() { RecordId = "m2", State = RecordState.Processed, Status = StateStatus.Done },
            new() { RecordId = "m3", State = RecordState.Published, Status = StateStatus.Done }]);

        // One step both archives past days and writes a new metric for today.
        await Worker<MetricService>().RunAsync();

        // Past days go to <bigbluebutton>/metrics/yyyy_MM_dd.json and leave the collection.
        Assert.True(File.Exists(Path.Combine(host.Root, "metrics", yesterday.ToString("yyyy_MM_dd") + ".json")));
        // Metric/Day still returns the archived day even though the collection no longer holds it,
        // so it is read back from the file.
        Assert.Equal("old", (string)Assert.Single(Ok(await host.Get($"Metric/Day?day={yesterday:yyyy-MM-dd}")).AsArray())["MetricId"]);
        var today = Assert.Single(Ok(await host.Get("Metric/Today")).AsArray());
        // Online users only; the video stream of a meeting that is gone is not counted.
        Assert.Equal((1, 1, 1, 2, 1, 1, 2), ((int)today["MeetingCount"], (int)today["ModeratorCount"], (int)today["ViewerCount"], (int)today["ParticipantCount"], (int)today["VideoCount"], (int)today["VoiceCount"], (int)today["MessageCount"]));
        // Worked counts from the refilled collection: total 3. Processing is 1 (only m1 has Status
        // Process). Processed is 2 (m1 and m2 by State). Published is 1 (m3).
        Assert.Equal((3, 1, 2, 1), ((int)today["RecordTotal"], (int)today["RecordProcessing"], (int)today["RecordProcessed"], (int)today["RecordPublished"]));
        // Memory is checked only for its range, 1 to 100.
        Assert.InRange((int)today["Memory"], 1, 100);
        // Metric/Current returns the same metric the step just wrote for today.
        Assert.Equal((string)today["MetricId"], (string)Ok(await host.Get("Metric/Current"))["MetricId"]);

        // The current one is replaced, also when it was stored under another ServerId.
        host.Meteor.GetCollection<MetricEntity>("ServerMetric").UpdateMany(FilterDefinition<MetricEntity>.Empty, Builders<MetricEntity>.Update.Set(m => m.ServerId, "p2-old"));
        // After the stored current metric is relabelled p2-old, a second step runs. Today then
        // holds two metrics, one per run. ServerMetric holds a single document, and Server/Details
        // reports p2-test, so the relabelled entry was removed and not kept beside the new one.
        await Worker<MetricService>().RunAsync();
        Assert.Equal(2, Ok(await host.Get("Metric/Today")).AsArray().Count);
        Assert.Equal(1, host.Meteor.GetCollection<BsonDocument>("ServerMetric").CountDocuments(FilterDefinition<BsonDocument>.Empty));
        Assert.Equal("p2-test", (string)Ok(await host.Get("Server/Details"))["Metrics"]["ServerId"]);

        // A day with neither documents nor a file gives an unsuccessful response, not an empty
        // list.
        var missing = await host.Get("Metric/Day?day=2000-01-01");
        Assert.False((bool)missing["Success"]);
        // Clean succeeds and leaves no metric for today and no current one.
        Assert.True((bool)(await host.Get("Metric/Clean"))["Success"]);
        Assert.Empty(Ok(await host.Get("Metric/Today")).AsArray());
        Assert.Null(Ok(await host.Get("Metric/Current")));
    }

    [Fact]
    public async Task Recordings_ScanStep_ThenListDetailsStatsStates()
    {
        // Emptying Record means every record listed or counted below comes from this scan.
        host.Meteor.GetCollection<BsonDocument>("Record").DeleteMany(FilterDefinition<BsonDocument>.Empty);
        // Six recordings at different points. r1 has an archived marker and raw events. r2 has a
        // failed processed marker. r3 has sanity and processed markers. r4 has only a published
        // entry with null content. r5 has an ended marker, and r6 has ended and recorded markers.
        host.Files(
            ("bigbluebutton/recording/status/archived/r1.done", ""), ("bigbluebutton/recording/raw/r1/events.xml", Events("ext-r1")),
            ("bigbluebutton/recording/status/processed/r2-presentation.fail", ""),
            ("bigbluebutton/recording/status/sanity/r3.done", ""), ("bigbluebutton/recording/status/processed/r3-presentation.done", ""),
            ("bigbluebutton/published/presentation/r4", null),
            // BBB's first two stages write their markers to the ended and recorded folders.
            ("bigbluebutton/recording/status/ended/r5.done", ""),
            ("bigbluebutton/recording/status/ended/r6.done", ""), ("bigbluebutton/recording/status/recorded/r6.done", ""));
        await Worker<ScanService>().RunAsync();

        // state=None lists every state, and size=100 keeps all six on one page.
        var all = await host.Get("Recording/List?state=None&size=100");
        Assert.Equal(["r1", "r2", "r3", "r4", "r5", "r6"], Ok(all).AsArray().Select(r => (string)r["RecordId"]).Order());
        // An ended marker alone leaves r5 Raw. An added recorded marker moves r6 to Recording with
        // both of those stages Done.
        Assert.Equal((int)RecordState.Raw, (int)Ok(await host.Get("Recording/Details?RecordId=r5"))["State"]);
        var r6 = Ok(await host.Get("Recording/Details?RecordId=r6"));
        Assert.Equal([(int)RecordState.Recording, (int)StateStatus.Done, (int)StateStatus.Done], new[] { r6["State"], r6["Ended"], r6["Recorded"] }.Select(n => (int)n));
        // The list's default state is Processed; paging keeps the total of the filter.
        var processed = await host.Get("Recording/List?size=1&page=2");
        // Only r2 and r3 are Processed, so the total is 2. Page 2 with size 1 holds one record,
        // which shows pages count from 1.
        Assert.Equal((2, 1), ((int)processed["Total"], Ok(processed).AsArray().Count));

        var r1 = Ok(await host.Get("Recording/Details?RecordId=r1"));
        // r1's meeting id, name and version come from its raw events.xml: the externalId, the
        // meeting name and the bbb_version attribute.
        Assert.Equal(("ext-r1", "Algebra", "2.4.9", (int)RecordState.Archived, (int)StateStatus.Done), ((string)r1["MeetingId"], (string)r1["Name"], (string)r1["BbbVersion"], (int)r1["State"], (int)r1["Status"]));
        // RawDeleted is false because r1's raw folder exists. PublishedDeleted is true because r1
        // has nothing under published.
        Assert.Equal((false, true), ((bool)r1["RawDeleted"], (bool)r1["PublishedDeleted"]));
        // The latest stage wins; the stages before it are done, the ones after it wait.
        var r3 = Ok(await host.Get("Recording/Details?RecordId=r3"));
        // r3 has both sanity and processed markers, so it ends as Processed, with Published still
        // waiting.
        Assert.Equal([(int)RecordState.Processed, (int)StateStatus.Done, (int)StateStatus.Done, (int)StateStatus.Wait], new[] { r3["State"], r3["Sanity"], r3["Processed"], r3["Published"] }.Select(n => (int)n));
        // A .fail marker sets that stage's status to Fail.
        Assert.Equal((int)StateStatus.Fail, (int)Ok(await host.Get("Recording/Details?RecordId=r2"))["Processed"]);
        // An unknown id gives a message key ending in .warning instead of a record.
        Assert.EndsWith(".warning", (string)(await host.Get("Recording/Details?RecordId=none"))["MessageKey"]);

        var stats = Ok(await host.Get("Recording/Stats"));
        var processedStats = stats["States"].AsArray().Single(s => (int)s["State"] == (int)RecordState.Processed);
        // Stats trace: 6 records in all. Processed holds r2 and r3, one Done and one Fail.
        Assert.Equal((6, 2, 1, 1), ((int)stats["Total"], (int)processedStats["Total"], (int)processedStats["Done"], (int)processedStats["Fail"]));
        // Only r1 is Archived. state=None counts all six.
        Assert.Equal(["r1"], Ok(await host.Get("Recording/States?state=Archived")).AsArray().Select(r => (string)r["RecordId"]));
        Assert.Equal(6, (int)(await host.Get("Recording/States?state=None"))["Total"]);

        // A recording that moves on is saved with its new state and flagged as changed; one that did not is left alone.
        var records = host.Meteor.GetCollection<RecordEntity>("Record");
        // Clearing every StateChanged flag first lets the checks below see which record the second
        // scan flags.
        records.UpdateMany(FilterDefinition<RecordEntity>.Empty, Builders<RecordEntity>.Update.Set(r => r.StateChanged, false));
        // Moving r1's marker from archived to sanity is the only change on disk. The move works
        // because host.Root is the folder that the bigbluebutton/ prefix of host.Files writes
        // into.
        File.Move(Path.Combine(host.Root, "recording/status/archived/r1.done"), Path.Combine(host.Root, "recording/status/sanity/r1.done"));
        await Worker<ScanService>().RunAsync();
        var moved = records.Find(r => r.RecordId == "r1").Single();
        Assert.Equal((RecordState.Sanity, true), (moved.State, moved.StateChanged));
        Assert.Equal(["r1"], records.Find(r => r.StateChanged).ToList().Select(r => r.RecordId));
        // The rescan updates records in place: still six documents, with no duplicate for r1.
        Assert.Equal(6, records.CountDocuments(FilterDefinition<RecordEntity>.Empty));
    }

    [Fact]
    public async Task Recordings_StateFiles_AndStateNameRules()
    {
        // Three files: a named .done marker, a marker with no extension, and a .done file outside
        // recording/status that must not be listed.
        host.Files(("bigbluebutton/recording/status/processed/r5-presentation.done", ""), ("bigbluebutton/recording/status/processed/r6", ""),
            ("bigbluebutton/recording/secret.done", ""));
        var files = await host.Get("Recording/StateFiles?state=Processed");
        Assert.Equal(2, (int)files["Total"]);
        // The id is the file name before -presentation, and the result is its extension. A file
        // with no extension reports notfound, and Status is the folder name.
        Assert.Equal([("r5", "done", "processed"), ("r6", "notfound", "processed")], Ok(files).AsArray().Select(f => ((string)f["RecordId"], (string)f["Result"], (string)f["Status"])).Order());
        // Only a plain folder name under recording/status: no way out of it, and a missing one is an error.
        foreach (var state in new[] { "..%2Fstatus%2Fprocessed", "sanity" })
            Assert.False((bool)(await host.Get("Recording/StateFiles?state=" + state))["Success"], state);
    }

    [Fact]
    public async Task RecordingService_Step_PostProcessesPublished()
    {
        // Two published recordings. rp has raw events, and metadata whose start and end times are
        // 1,800,000 ms apart, with a course meta, an archive log and a process log. rq has
        // metadata only.
        host.Files(("bigbluebutton/recording/raw/rp/events.xml", Events("ext-rp")),
            ("bigbluebutton/published/presentation/rp/metadata.xml", """
                <recording><state>published</state><start_time>1704103200000</start_time><end_time>1704105000000</end_time><participants>2</participants>
                <meeting id="ext-rp-int" externalId="ext-rp" name="Algebra"/><meta><course>MATH</course></meta></recording>
                """),
            ("log/archive-rp.log", "archive"), ("log/presentation/process-rp.log", "process"),
            ("bigbluebutton/published/presentation/rq/metadata.xml", """<recording><state>published</state><participants>0</participants><meeting id="ext-rq-int" externalId="ext-rq" name="Physics"/><meta/></recording>"""));
        var settings = host.Server.Services.GetRequiredService<ApiSettings>();
        // The manager is built by hand from the server's ApiSettings and a null logger, so the
        // test calls ScanPublished itself.
        await new RecordingManager(settings, NullLogger.Instance).ScanPublished();

        var velvidor = Path.Combine(host.Root, "published/presentation/rp/velvidor");
        // The raw events.xml is copied into the velvidor working folder unchanged.
        Assert.Equal(File.ReadAllText(Path.Combine(host.Root, "recording/raw/rp/events.xml")), File.ReadAllText(Path.Combine(velvidor, "events.xml")));
        // Sessions of one external user add up; a join with no leave ends with the meeting.
        var participants = JsonNode.Parse(File.ReadAllText(Path.Combine(velvidor, "participants.json"))).AsArray();
        // e1 adds its two sessions, 600 − 0 = 600 and 1800 − 1200 = 600, to reach 1200. e2 has one
        // session of 900 − 300 = 600.
        Assert.Equal([("e1", 1200), ("e2", 600)], participants.Select(p => ((string)p["ExternalId"], (int)p["Duration"])).Order());
        var record = JsonNode.Parse(File.ReadAllText(Path.Combine(velvidor, "record.json")));
        // Duration is (end_time − start_time) / 1000 = 1800. Metadata holds the meta children by
        // name, and EndType is the reason of the end event.
        Assert.Equal(("published", "ext-rp", 1800.0, "MATH", "ENDED_FROM_API", 2), ((string)record["State"], (string)record["MeetingId"], (double)record["Duration"], (string)record["Metadata"]["course"], (string)record["EndType"], (int)record["ParticipantCount"]));
        // Both logs named for rp are copied, one from log/ and one from log/presentation/.
        Assert.Equal(["archive-rp.log", "process-rp.log"], Directory.GetFiles(velvidor, "*.log").Select(Path.GetFileName).Order());
        // A recording whose raw events.xml is missing still gets its metadata.
        Assert.Equal("ext-rq", (string)JsonNode.Parse(File.ReadAllText(Path.Combine(host.Root, "published/presentation/rq/velvidor/record.json")))["MeetingId"]);

        // What was done is kept in <bigbluebutton>/recording.json and not done again by the next run.
        var saved = JsonNode.Parse(File.ReadAllText(Path.Combine(host.Root, "recording.json")))["Records"].AsArray().Single(r => (string)r["RecordId"] == "rp");
        // Both step flags for rp are stored in recording.json after the first run.
        Assert.True((bool)saved["EventsCheck"] && (bool)saved["MetaCheck"]);
        // Deleting an output and rescanning shows the stored flags are honoured: participants.json
        // is not written again.
        File.Delete(Path.Combine(velvidor, "participants.json"));
        await new RecordingManager(settings, NullLogger.Instance).ScanPublished();
        Assert.False(File.Exists(Path.Combine(velvidor, "participants.json")));
        // A clean scan rebuilds the working folder and runs every step again.
        await new RecordingManager(settings, NullLogger.Instance).ScanPublished(true);
        // After the clean scan, both the deleted output and the copied events are back.
        Assert.True(File.Exists(Path.Combine(velvidor, "participants.json")) && File.Exists(Path.Combine(velvidor, "events.xml")));
    }
}
