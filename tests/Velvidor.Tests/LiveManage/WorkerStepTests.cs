/*
 * Seeds rows and recording files in the shared WorkerHost, runs one RunAsync of a worker, and
 * checks what it left in TDb, LiveDb and the files folder. Each test keeps its own MId range and
 * recording ids, so the tests can share the fixture in any order. LiveService's test depends on
 * the meteor meeting live-1 that WorkerHost inserts.
 */
using Microsoft.EntityFrameworkCore;
using Velvidor.Data;
using Velvidor.Live.Manage.Workers;

namespace Velvidor.Tests.LiveManage;

/// <summary>One run of each worker's step on its own rows and files (WorkerHost), as the host's loop runs it.</summary>
[Collection(nameof(WorkerCollection))]
public class WorkerStepTests(WorkerHost host)
{
    /// <summary>
    /// Builds an events.xml for one recording. A moderator joins at 10:00 and a viewer at 10:05,
    /// and the meeting is ended from the API at 10:30. The stats test expects one moderator, one
    /// viewer and the moderator's name from it.
    /// </summary>
    private static string Events(string id) => $"""
        <recording bbb_version="2.4.9" meeting_id="{id}">
          <meeting id="{id}" externalId="ext-{id}" name="Algebra" breakout="false"/>
          <metadata companyid="1" courseid="1" vclassid="1"/>
          <event timestamp="1" module="PARTICIPANT" eventname="ParticipantJoinEvent"><date>2024-01-01T10:00:00</date><userId>w1</userId><name>Ada</name><role>MODERATOR</role></event>
          <event timestamp="2" module="PARTICIPANT" eventname="ParticipantJoinEvent"><date>2024-01-01T10:05:00</date><userId>w2</userId><name>Bob</name><role>VIEWER</role></event>
          <event timestamp="3" module="PARTICIPANT" eventname="EndAndKickAllEvent"><date>2024-01-01T10:30:00</date><reason>ENDED_FROM_API</reason></event>
        </recording>
        """;

    [Fact]
    public async Task RecordService_PublishesFoundRecordings_MarksOldOnesNotRecorded_RetriesNewOnes()
    {
        var start = new DateTime(2026, 3, 2, 9, 0, 0);
        // One run covers three cases: 101 ended ten days ago with a recording published on the
        // server, 102 ended ten days ago with none, and 103 is a recent upload error with none.
        var published = host.Meeting(101, "rec-101", BbbMeeting.State.Ended, DateTime.Now.AddDays(-10));
        var none = host.Meeting(102, "rec-102", BbbMeeting.State.Ended, DateTime.Now.AddDays(-10));
        var waiting = host.Meeting(103, "rec-103", BbbMeeting.State.UploadError, DateTime.Now);
        host.Published("bbb", "rec-101", start, 45);

        await host.Worker<RecordService>().RunAsync();

        using var db = host.TDb();
        var m = db.BbbMeeting.Include(i => i.VClass).Single(t => t.MId == 101);
        // Worked: the metadata runs from 9:00 to 9:45 written as UTC, so DurationRecord is 45 and
        // EndDate is expected at 9:45 plus three hours, 12:45.
        Assert.Equal((BbbMeeting.State.Uploaded, 45, true, start.AddMinutes(45).AddHours(3)), (m.Status, m.DurationRecord, m.Ready, m.EndDate));
        // VClass.Url uses the server's own playback address, not the store's PlayerUrl, with the
        // meeting id added as a query.
        Assert.Equal((3, $"{host.BbbUrl}/playback/presentation/2.3/rec-101?meetingId=rec-101"), (m.VClass.Status, m.VClass.Url));
        // The status it leaves is the one the session-status list (521) labels.
        var notRecorded = db.BbbMeeting.Single(t => t.MId == 102).Status.ToString();
        // The status left on 102 is read as text and must be an item of InfoItem 521 carrying that
        // label.
        Assert.Equal("Kayıt yok", db.InfoItem.Single(t => t.InfoId == 521 && t.ItemKey == notRecorded).Value);
        // 103 is recent, so it keeps UploadError and gets no log, while the older 102 is marked as
        // not recorded.
        Assert.Equal(BbbMeeting.State.UploadError, db.BbbMeeting.Single(t => t.MId == 103).Status);
        using var live = host.LiveDb();
        Assert.Equal(["Record.Published", "Session.Ended"], live.SessionLog.Where(l => l.SessionId == 101).Select(l => l.LogType).OrderBy(t => t).ToList());
        Assert.Equal(["Record.NotRecorded"], live.SessionLog.Where(l => l.SessionId == 102).Select(l => l.LogType).ToList());
        Assert.Empty(live.SessionLog.Where(l => l.SessionId == 103));
    }

    [Fact]
    public async Task ArchiveService_MarksRecordingsFoundInTheStoreTransferred()
    {
        var start = new DateTime(2026, 3, 3, 9, 0, 0);
        host.Meeting(201, "arc-201", BbbMeeting.State.Uploaded, DateTime.Now.AddDays(-1));
        host.Meeting(202, "arc-202", BbbMeeting.State.Uploaded, DateTime.Now.AddDays(-1));
        host.Published("store", "arc-201", start, 30);
        // The live and record workers have brought the sessions over to LiveDb by then.
        using (var sync = host.LiveDb())
            await sync.Procedures.SyncAllAsync();

        await host.Worker<ArchiveService>().RunAsync();

        using var db = host.TDb();
        var m = db.BbbMeeting.Include(i => i.VClass).Single(t => t.MId == 201);
        var url = $"{host.StoreUrl}/playback/presentation/2.3/arc-201";
        // Only 201 has files in the store, so only it becomes transferred with status 9, the
        // store's playback address and the 30 minutes of its metadata, while 202 keeps Uploaded.
        Assert.Equal((true, 9, url, 30), (m.Transfer, m.Status, m.TransferUrl, m.DurationRecord));
        Assert.Equal((3, url), (m.VClass.Status, m.VClass.Url));
        var missing = db.BbbMeeting.Single(t => t.MId == 202);
        Assert.Equal((false, BbbMeeting.State.Uploaded), (missing.Transfer, missing.Status));
        using var live = host.LiveDb();
        Assert.Contains(live.SessionLog, l => l.SessionId == 201 && l.LogType == "Session.Transfered");
    }

    [Fact]
    public async Task StatsService_ReadsEventsIntoSessionStats_AndWritesSessionData()
    {
        var start = new DateTime(2026, 3, 4, 9, 0, 0);
        foreach (var (mid, id) in new[] { (301, "sta-301"), (302, "sta-302") })
        {
            // Archived (9) as ArchiveService leaves a meeting once its files are on the store.
            var m = host.Meeting(mid, id, 9, DateTime.Now.AddDays(-1));
            using var db = host.TDb();
            // The stats row refers to the meeting through MeetingId = VClassId and carries the MId
            // as SessionId.
            db.SessionStats.Add(new SessionStats { SessionId = mid, MeetingId = m.VClassId, CompanyId = 1 });
            db.SaveChanges();
        }
        host.Published("store", "sta-301", start, 30, Events("sta-301"));

        await host.Worker<StatsService>().RunAsync();

        using var tdb = host.TDb();
        var s = tdb.SessionStats.Single(t => t.SessionId == 301);
        // Worked: one moderator and one viewer joined. The 30 minutes and an SDateStart of 9:00
        // plus three hours come from the metadata, and StatsCheck 1 marks a file that was read.
        Assert.Equal((1, 1, 1, "Ada", 30, start.AddHours(3)), (s.StatsCheck, s.ModeratorsCount, s.ViewerCount, s.Moderators, s.DurationRecord, s.SDateStart));
        // 302 has no published folder, so its row is given StatsCheck 2 instead.
        Assert.Equal(2, tdb.SessionStats.Single(t => t.SessionId == 302).StatsCheck);
        var data = $"{host.FilesPath}/Uploads/velvidor/LiveStorage/{host.BbbUrl}/published/presentation/sta-301/velvidor/sessiondata.json";
        Assert.Contains("\"Ada\"", File.ReadAllText(data));
    }

    [Fact]
    public async Task LiveService_SyncsSessions_ReadsEachAgent_ThenStats()
    {
        var m = host.Meeting(401, "live-1", 3, DateTime.Now);
        using (var live = host.LiveDb())
        {
            await live.Procedures.SyncAllAsync();
            var tenant = live.Tenant.First(t => t.CompanyId == 1).TenantId;
            live.Server.Add(new Live.Data.Entity.Server { ServerId = 1, CompanyId = 1, TenantId = tenant, Name = "agent", Url = host.AgentUrl, Secret = "s", Tracking = true, Enable = true, Order = 1 });
            // An agent that does not answer: its check fails and the others go on.
            live.Server.Add(new Live.Data.Entity.Server { ServerId = 2, CompanyId = 1, TenantId = tenant, Name = "down", Url = "http://127.0.0.1:9", Secret = "s", Tracking = true, Enable = true, Order = 2 });
            live.SaveChanges();
        }

        await host.Worker<LiveService>().RunAsync();

        using var db = host.LiveDb();
        var session = db.Session.Include(i => i.SessionStats).Single(t => t.SessionId == 401);
        Assert.Equal(("live-1", m.VClassKey, 3, 1), (session.ImportKey, session.SessionKey, session.Status, session.ServerId));
        Assert.Equal((1, 2), (session.SessionStats.ModeratorsCount, session.SessionStats.ViewerCount));
        var up = db.ServerLive.Single(t => t.ServerId == 1);
        // The agent reports the seeded meeting and its two users, so server 1 has SessionCount 1
        // and ViewerCount 2, while the unreachable server 2 stays unchecked.
        Assert.Equal((true, 1, 2), (up.Checked, up.SessionCount, up.ViewerCount));
        Assert.False(db.ServerLive.Single(t => t.ServerId == 2).Checked);
        // Each server gets one ServerLog and one ServerStats row, whether its check succeeded or
        // not.
        Assert.Equal(2, db.ServerLog.Count());
        Assert.Equal(2, db.ServerStats.Count());
        // ServerToday must equal the count of server 1's non-deleted sessions that start today,
        // computed here the same way.
        Assert.Equal(db.Session.Count(t => t.ServerId == 1 && !t.Deleted && t.StartDate.Date == DateTime.Today), db.ServerToday.Single(t => t.ServerId == 1).SessionCount);
        Assert.Equal(0, db.ServerToday.Single(t => t.ServerId == 2).SessionCount);
        Assert.Equal((1, 2), (session.SessionStats.ModeratorsAtt, session.SessionStats.ViewerAtt));
    }
}
