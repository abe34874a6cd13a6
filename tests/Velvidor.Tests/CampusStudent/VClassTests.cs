/*
 * Drives the Campus Student virtual-class pages end to end through a signed-in HttpClient, with a
 * BBB test endpoint reached by host.BbbCall and inspected through host.Creates. Each test seeds a
 * VClass row with NewClass and enrolls user 3 through Enroll, which asserts the redirect and
 * returns the page it points to along with the new VClassEnrollment id. The test then follows that
 * page and checks both the HTTP answer and the rows it left in the database. Meeting sets up BBB
 * state beforehand, so a class can point at a meeting that is running or already has recordings.
 */
using System.Net;
using System.Text.RegularExpressions;
using Velvidor.Data;

namespace Velvidor.Tests.CampusStudent;

/// <summary>Virtual classes of Campus Student: routing by provider, BBB create, wait, join and replay, Perculus3 join.</summary>
[Collection(nameof(ExamCollection))]
public class VClassTests(ExamHost host)
{
    CampusStudentHost App => host.App;

    /// <summary>A published class of group A on the provider, starting at start, with the BBB meeting key if any.</summary>
    int NewClass(int providerId, DateTime start, Guid? meeting = null, int status = 1) => App.Db(db =>
    {
        // Course, group and term 1 and week 1 are rows the shared host already holds. The random
        // six-character suffix keeps class names apart across tests on that host. ImportGuid
        // carries the BBB meeting id, and leaving it null gives a class that has no meeting at
        // all.
        var v = new VClass { CourseId = 1, GroupId = 1, TermId = 1, ProviderId = providerId, Name = "Canlı " + Guid.NewGuid().ToString("N")[..6], StartDate = start, Duration = 60, Publish = 1, Status = status, WeekStart = 1, WeekEnd = 1, ImportGuid = meeting };
        db.VClass.Add(v);
        db.SaveChanges();
        // SaveChanges has filled in the generated key, which callers use as the class id.
        return v.VClassId;
    });

    /// <summary>
    /// Single throws unless user 3 has exactly one course enrollment, so every test here depends on
    /// that.
    /// </summary>
    int CourseEnrollment => App.Db(db => db.Enrollment.Single(e => e.UserId == 3).EnrollmentId);

    /// <summary>VClass/Enroll: where it sends the student, and the class enrollment it made.</summary>
    async Task<(string location, int eid)> Enroll(HttpClient client, int vclassId)
    {
        // ceid names the course enrollment that the class enrollment is made under.
        var answer = await client.GetAsync($"/VClass/Enroll/{vclassId}?ceid={CourseEnrollment}");
        Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
        // Reads back the class enrollment this call made for user 3; Single also fails if one
        // already existed.
        return (answer.Headers.Location.ToString(), App.Db(db => db.VClassEnrollment.Single(e => e.VClassId == vclassId && e.UserId == 3).EnrollmentId));
    }

    /// <summary>A meeting on BBB with a moderator in it (running), and optionally ended with recordings made.</summary>
    async Task<Guid> Meeting(int recordings = 0)
    {
        var id = Guid.NewGuid();
        // Runs recordings + 1 passes on one meeting id, and every pass but the last ends the
        // meeting. For example, recordings = 2 gives three creates and two ends, which leaves two
        // ended sessions and one running one.
        for (var i = 0; i <= recordings; i++)
        {
            await host.BbbCall("create", $"meetingID={id}&name=Ders&attendeePW=tat&moderatorPW=tmp&record=true");
            // The password matches moderatorPW, so this joins a moderator. Only the join's effect
            // on the meeting is needed, so an HttpRequestException from the call is ignored.
            try { await host.BbbCall("join", $"meetingID={id}&fullName=Ayse&password=tmp&userID=2"); } catch (HttpRequestException) { }
            if (i < recordings) await host.BbbCall("end", $"meetingID={id}");
        }
        if (recordings > 0) await Task.Delay(5);
        return id;
    }

    [Fact]
    public async Task A_student_creates_the_meeting_when_students_need_not_wait_and_leaves_it_to_SessionEnded()
    {
        // With StudentWait off, a student who opens a class that has no meeting yet makes the BBB
        // meeting itself.
        host.Setting("Bbb", "StudentWait", "False", "BbbOptions");
        var client = await host.SignInAsync();
        var id = NewClass(1, DateTime.Now.AddMinutes(-5));
        var (details, _) = await Enroll(client, id);

        // The details page creates the meeting on BBB, stores its id in ImportGuid and adds a
        // BbbMeeting row whose VClassKey points back to it.
        var page = await client.GetAsync(details);

        Assert.Equal(HttpStatusCode.OK, page.StatusCode);
        var meeting = App.Db(db => db.VClass.Find(id).ImportGuid);
        Assert.NotNull(meeting);
        Assert.Contains($"<meetingID>{meeting}</meetingID>", await host.BbbCall("getMeetingInfo", $"meetingID={meeting}"));
        Assert.Equal(meeting, App.Db(db => db.BbbMeeting.Single(m => m.VClassId == id).VClassKey));
        // host.Creates keeps each create request's query. The last one for this meeting shows the
        // logoutURL sent to BBB, which must lead to SessionEnded for this class.
        var logout = host.Creates.Last(q => q["meetingID"] == meeting.ToString())["logoutURL"].ToString();
        Assert.Equal($"https://127.0.0.1:5102/Bbb/SessionEnded/{id}", logout);
        // Following that logout URL must show the page for having left the class.
        Assert.Contains("Sanal sınıftan çıktınız", await client.PageAsync(new Uri(logout).PathAndQuery));
    }

    [Fact]
    public async Task A_student_waits_for_staff_and_joins_a_running_meeting()
    {
        var client = await host.SignInAsync();
        // With StudentWait on, there are three cases: no meeting, a created meeting nobody joined,
        // and a meeting with a moderator. Only the last one lets the student in.
        host.Setting("Bbb", "StudentWait", "True", "BbbOptions");
        var (waiting, _) = await Enroll(client, NewClass(1, DateTime.Now.AddMinutes(-5)));
        Assert.Contains("Yetkili bekleniyor", await client.PageAsync(waiting));

        var idle = Guid.NewGuid();
        // The meeting is created with no join, so it exists on BBB but is not running.
        await host.BbbCall("create", $"meetingID={idle}&name=Ders&attendeePW=tat&moderatorPW=tmp");
        var (notRunning, _) = await Enroll(client, NewClass(1, DateTime.Now.AddMinutes(-5), idle));
        Assert.Contains("Yetkili bekleniyor", await client.PageAsync(notRunning));

        var meeting = await Meeting();
        var (running, eid) = await Enroll(client, NewClass(1, DateTime.Now.AddMinutes(-5), meeting));
        var join = await client.GetAsync(running);

        Assert.Equal(HttpStatusCode.Redirect, join.StatusCode);
        var e = App.Db(db => db.VClassEnrollment.Find(eid));
        // The join URL is stored on the enrollment, and the redirect must go exactly there.
        Assert.Equal(new Uri(e.Url), join.Headers.Location);
        Assert.StartsWith($"{host.BbbUrl}/bigbluebutton/api/join?meetingID={meeting}&", e.Url);
        // After this first join, Status is 1 and LiveCount is 1.
        Assert.Equal((1, 1), ((int)e.Status, (int)e.LiveCount));
    }

    [Fact]
    public async Task After_the_class_its_recording_plays_or_its_recordings_are_listed()
    {
        var client = await host.SignInAsync();
        // A start a day ago puts a 60-minute class long past its end, which switches the details
        // page to replay mode.
        var past = DateTime.Now.AddDays(-1);

        // With a single recording, the page redirects straight to its playback.
        var (one, _) = await Enroll(client, NewClass(1, past, await Meeting(recordings: 1)));
        var play = await client.GetAsync(one);
        Assert.Equal(HttpStatusCode.Redirect, play.StatusCode);
        Assert.StartsWith(host.BbbUrl + "/playback/presentation/2.3/", play.Headers.Location.ToString());

        var twoId = NewClass(1, past, await Meeting(recordings: 2));
        var (two, _) = await Enroll(client, twoId);
        var list = await client.PageAsync(two);
        // With two recordings, the page lists them, one tr.record row each, and the class Status
        // becomes 3.
        Assert.Equal(2, Regex.Matches(list, "<tr class=\"record\">").Count);
        Assert.Equal(3, App.Db(db => db.VClass.Find(twoId).Status));

        // A meeting id that BBB never saw has no recordings, so the page shows the preparing text
        // and Status becomes 2.
        var noneId = NewClass(1, past, Guid.NewGuid());
        var (none, _) = await Enroll(client, noneId);
        Assert.Contains("Sanal Sınıf hazırlanıyor", await client.PageAsync(none));
        Assert.Equal(2, App.Db(db => db.VClass.Find(noneId).Status));

        // With no meeting id at all, the class is shown as not held.
        var (never, _) = await Enroll(client, NewClass(1, past));
        Assert.Contains("Sanal Sınıf Yapılmadı", await client.PageAsync(never));
    }

    [Fact]
    public async Task Enroll_leads_to_the_details_of_the_classes_provider_and_Perculus3_details_creates_the_session_and_the_attendee_and_sends_the_student_to_it()
    {
        // Perculus3 classes read StudentWait from VClassOptions, not BbbOptions.
        host.Setting("VClass", "StudentWait", "False", "VClassOptions");
        var client = await host.SignInAsync();
        var id = NewClass(host.Perculus3ProviderId, DateTime.Now.AddMinutes(-5));
        var (details, eid) = await Enroll(client, id);
        // Enroll and VClass/Details lead to the details of the class's provider.
        Assert.Equal(($"/Perculus3/Details/{eid}", details), (details, (await client.GetAsync($"/VClass/Details/{eid}")).Headers.Location.ToString()));

        // Opening the Perculus3 details creates the session (ImportGuid is set) and an attendee
        // Code on the enrollment. It then redirects to the provider's app with that code.
        var answer = await client.GetAsync(details);

        Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
        Assert.NotNull(App.Db(db => db.VClass.Find(id).ImportGuid));
        var e = App.Db(db => db.VClassEnrollment.Find(eid));
        Assert.Equal($"{App.Db(db => db.VClassProvider.Find(host.Perculus3ProviderId).Url)}/app/?c={e.Code}", answer.Headers.Location.ToString());
        Assert.Equal((1, 1), ((int)e.Status, (int)e.LiveCount));
    }
}
