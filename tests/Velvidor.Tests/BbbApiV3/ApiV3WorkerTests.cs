/*
 * Runs the scan and recording steps once each against a BigBlueButton folder tree built under
 * host.Root, then reads the resulting Record rows from BbbContext. Tree lays out the stage
 * folders. Each test adds its own markers, events.xml and metadata, runs the step through
 * host.Run, and checks the rows and written files.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Bbb;

namespace Velvidor.Tests.BbbApiV3;

/// <summary>One run of each worker's step against a BBB file tree made here.</summary>
[Collection(nameof(ApiV3Collection))]
public class ApiV3WorkerTests(ApiV3Host host)
{
    /// <summary>
    /// Creates the nested folder under host.Root, which does nothing when it already exists, and
    /// returns its full path.
    /// </summary>
    private string Dir(params string[] parts) => Directory.CreateDirectory(Path.Combine([host.Root, .. parts])).FullName;

    /// <summary>
    /// Creates the stage folders every test expects, whether or not the test writes into them.
    /// </summary>
    private void Tree()
    {
        foreach (var status in new[] { "ended", "recorded", "archived", "sanity" }) Dir("recording", "status", status);
        Dir("recording", "process", "presentation");
        Dir("recording", "publish", "presentation");
        Dir("published", "presentation");
    }

    /// <summary>
    /// Reads one record without tracking, so the row reflects the database after the step. Returns
    /// null if the id is absent.
    /// </summary>
    private Velvidor.Bbb.Record Find(string id) => host.Run(sp => sp.GetRequiredService<BbbContext>().Set<Velvidor.Bbb.Record>().AsNoTracking().SingleOrDefaultAsync(r => r.RecordId == id));

    /// <summary>
    /// e1 joins and leaves 600,000 ms apart by timestampUTC, a 600-second session.
    /// </summary>
    private static string Events(string extId) => $"""
        <recording bbb_version="3.0.4" meeting_id="x">
          <meeting id="x" externalId="{extId}" name="Algebra 101" breakout="false"/>
          <event timestamp="1000" module="PARTICIPANT" eventname="ParticipantJoinEvent"><timestampUTC>1700000000000</timestampUTC><date>2024-01-01T10:00:00</date><userId>w1</userId><externalUserId>e1</externalUserId><name>Ada</name><role>MODERATOR</role></event>
          <event timestamp="2000" module="PARTICIPANT" eventname="ParticipantLeftEvent"><timestampUTC>1700000600000</timestampUTC><date>2024-01-01T10:10:00</date><userId>w1</userId></event>
        </recording>
        """;

    [Fact]
    public void ScanWorker_Step_TracksStatusFilesAndReadsEvents()
    {
        Tree();
        File.WriteAllText(Path.Combine(Dir("recording", "status", "archived"), "r-scan.done"), "");
        File.WriteAllText(Path.Combine(Dir("recording", "raw", "r-scan"), "events.xml"), Events("ext-scan"));
        File.WriteAllText(Path.Combine(Dir("recording", "status", "archived"), "r-cut.done"), "");
        // Keeps only the first 40 characters, giving an events.xml cut off mid-document.
        File.WriteAllText(Path.Combine(Dir("recording", "raw", "r-cut"), "events.xml"), Events("ext-cut")[..40]);
        File.WriteAllText(Path.Combine(Dir("recording", "status", "ended"), "r-end.done"), "");
        Dir("published", "presentation", "r-done");

        // One scan step. ContinueWith rethrows a failure and otherwise returns 0 for host.Run.
        host.Run(sp => sp.GetRequiredService<IScanService>().StartAsync().ContinueWith(t => t.Exception == null ? 0 : throw t.Exception));

        var scanned = Find("r-scan");
        // r-scan's archived marker gives State Archived with Archived Done. Its name, external id
        // and version come from its events.xml.
        Assert.Equal(RecordState.Archived, scanned.State);
        Assert.Equal(StateStatus.Done, scanned.Archived);
        Assert.Equal(("Algebra 101", "ext-scan", "3.0.4"), (scanned.Name, scanned.ExtId, scanned.Version));
        // A cut-off events.xml is logged; the scan goes on with the other recordings and stages.
        Assert.Equal(RecordState.Archived, Find("r-cut").State);
        // An ended marker alone gives Raw, and a published folder alone gives Published.
        Assert.Equal(RecordState.Raw, Find("r-end").State);
        Assert.Equal(RecordState.Published, Find("r-done").State);
    }

    [Fact]
    public void RecordingWorker_Step_PostProcessesPublished()
    {
        Tree();
        var published = Dir("published", "presentation", "r-post");
        // The velvidor working folder already exists before the step runs.
        Dir("published", "presentation", "r-post", "velvidor");
        File.WriteAllText(Path.Combine(Dir("recording", "raw", "r-post"), "events.xml"), Events("ext-post"));
        // Start and end times 700,000 ms apart make 700 seconds.
        File.WriteAllText(Path.Combine(published, "metadata.xml"), """
            <recording><start_time>1700000000000</start_time><end_time>1700000700000</end_time><participants>1</participants>
            <meeting externalId="ext-post" name="Algebra 101"/><meta><course>MATH</course></meta></recording>
            """);
        // This log goes under host.BbbPath/log, not under host.Root.
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(host.BbbPath, "log")).FullName, "archive-r-post.log"), "log");
        // A Published, Done row for r-post, which the step updates with its flags, duration and
        // metadata.
        host.Db(db => db.Add(new Velvidor.Bbb.Record { RecordId = "r-post", State = RecordState.Published, Status = StateStatus.Done }));

        host.Run(sp => sp.GetRequiredService<IRecordingService>().StartAsync(false).ContinueWith(t => t.Exception == null ? 0 : throw t.Exception));

        Assert.True(File.Exists(Path.Combine(published, "velvidor", "events.xml")));
        // e1's one session is 600,000 ms / 1000 = 600.
        Assert.Contains("\"Duration\":600", File.ReadAllText(Path.Combine(published, "velvidor", "participants.json")));
        Assert.True(File.Exists(Path.Combine(published, "velvidor", "record.json")));
        Assert.True(File.Exists(Path.Combine(published, "velvidor", "archive-r-post.log")));
        var record = Find("r-post");
        // The three step flags are set. DurationInSeconds is 700, and Metadata holds the meta
        // children as JSON.
        Assert.True(record.EventsCopy && record.MetaCheck && record.LogsCopy);
        Assert.Equal((700, "{\"course\":\"MATH\"}"), (record.DurationInSeconds, record.Metadata));
    }
}
