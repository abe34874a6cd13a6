/*
 * Drives whole sync runs through the SignalR hubs the way the admin site does, and checks the
 * result in the database and in the Mongo history. Each test takes a fresh SyncRun from the shared
 * SyncHost and adds its own rows. It then signs in, connects to a hub, invokes Load, and waits for
 * a hub event before asserting. The constructor replaces the process-wide HttpClient.DefaultProxy
 * and Dispose puts the saved one back. Tests sharing the process therefore see the changed proxy
 * while a test runs.
 */
using System.Collections.Concurrent;
using System.Net;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.EntityFrameworkCore;
using MongoDB.Bson;
using MongoDB.Driver;
using Velvidor.Campus.Sync;
using Velvidor.Data;

namespace Velvidor.Tests.Sync;

/// <summary>
/// A sync run through each hub, as the campus admin site drives it over SignalR: Load with a sync item whose FileName is
/// "Next" goes on to Check and Start. Course 1 of the seed has group A (lesson BM101-A) and the test adds group B (lesson
/// BM101-B); the university systems (stubs/sis/sis.json) list student1 in B, student2 and student3 in A and the new
/// student4 in A, and not student5.
/// </summary>
public class SyncHubTests : IClassFixture<SyncHost>, IDisposable
{
    private readonly SyncHost host;
    /// <summary>
    /// Saved so Dispose can restore the process-wide proxy that the constructor replaces.
    /// </summary>
    private readonly IWebProxy machineProxy = HttpClient.DefaultProxy;

    public SyncHubTests(SyncHost host)
    {
        this.host = host;
        // GaldarelHub calls its university's fixed address: the proxy setting (HTTP_PROXY, with this machine bypassed)
        // points it at the stand-in.
        HttpClient.DefaultProxy = new WebProxy(host.Sis.Url) { BypassProxyOnLocal = true };
    }

    public void Dispose() => HttpClient.DefaultProxy = machineProxy;

    /// <summary>
    /// Each case pairs a hub path with the provider number written into the Sync settings, so every
    /// hub runs against its own provider configuration.
    /// </summary>
    [Theory]
    [InlineData("sync/galdarel", 1)]
    [InlineData("sync/zenronia", 3)]
    [InlineData("sync/welnevik", 7)]
    public async Task A_run_adds_moves_cancels_and_returns_students_and_counts_them(string hub, int provider)
    {
        using var run = host.Start(provider);
        int syncId, examEnrollment, lessonA, lessonB;
        using (var db = run.Db())
        {
            // The group is saved first so its generated GroupId is known for the lesson below.
            var group = new Group { CompanyId = 1, CourseId = 1, TermId = 1, UnitId = 1, FacultyId = 1, DepartmentId = 1, Name = "B", Status = 2, Enable = true, UniqueKey = Guid.NewGuid(), CUName = "Sys", UUName = "Sys" };
            db.Group.Add(group);
            db.SaveChanges();
            db.Lesson.Add(new Lesson { CompanyId = 1, FacultyId = 1, DepartmentId = 1, UnitId = 1, TermId = 1, GroupId = group.GroupId, LessonName = "Programlamaya Giriş", LessonCode = "BM101", Branch = "B", Year = 2025, Term = 1, CourseKey = "BM101", ImportKey = "BM101-B", CUName = "Sys", UUName = "Sys" });
            // student3 starts canceled and is listed by the SIS, so the run should return it;
            // student5 is active and unlisted, so the run should cancel it.
            var student3 = Student(db, "student3", "2025003", canceled: true);
            Student(db, "student5", "2025005", canceled: false);
            var enrollment1 = db.Enrollment.Single(e => e.User.UName == "student1");
            // student1's exam enrollment sits in group 1, and the assertion on it later checks
            // that moving student1 to group B also moves this row.
            var exam = new ExamEnrollment { CEId = enrollment1.EnrollmentId, UserId = enrollment1.UserId, ExamId = 1, CourseId = 1, GroupId = 1 };
            db.ExamEnrollment.Add(exam);
            // Added only when the seed lacks one, so the later Single finds exactly one row.
            if (!db.CourseStats.Any(c => c.CourseId == 1)) db.CourseStats.Add(new CourseStats { CourseId = 1, CompanyId = 1, UnitId = 1 });
            // 100 + provider gives 101, 103 and 107, one id per case. FileName "Next" makes Load
            // go on to Check and Start.
            var item = new SyncItem { SyncId = 100 + provider, CompanyId = 1, CourseId = 1, FileName = "Next", StartDate = DateTime.Now, SyncUser = "admin" };
            db.SyncItem.Add(item);
            db.SaveChanges();
            (syncId, examEnrollment) = (item.SyncId, exam.EnrollmentId);
            lessonA = db.Lesson.Single(l => l.ImportKey == "BM101-A").LessonId;
            lessonB = db.Lesson.Single(l => l.ImportKey == "BM101-B").LessonId;
        }

        // Concurrent queues are used because the hub handlers run on the connection's threads
        // while the test reads them.
        var states = new ConcurrentQueue<int>();
        var progress = new ConcurrentQueue<int>();
        var paused = new TaskCompletionSource();
        await using var connection = await run.Hub(hub);
        connection.On<int>("StateChanged", s => states.Enqueue(s));
        connection.On<System.Text.Json.JsonElement>("CourseProgress", c => progress.Enqueue(c.GetProperty("progress").GetInt32()));
        connection.On<System.Text.Json.JsonElement>("Paused", _ => paused.TrySetResult());
        await connection.StartAsync();
        await connection.InvokeAsync("Load", new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", SyncId = syncId, UserId = 1, UserName = "admin", LoginTemplate = "@velvidor.local" });
        // Pause is sent right after Load. The Paused event marks the end of the run, and WaitAsync
        // throws TimeoutException if it does not arrive within 10 seconds.
        await connection.InvokeAsync("Pause", syncId);
        await paused.Task.WaitAsync(TimeSpan.FromSeconds(10));

        Assert.Contains(7, states); // SyncCompleted
        Assert.NotEmpty(progress);
        using (var db = run.Db())
        {
            var enrollments = db.Enrollment.Include(e => e.User).Where(e => e.CourseId == 1).ToList();
            var added = enrollments.Single(e => e.User.UName == "student4");
            // student4 is new in the SIS listing for group A, so it gets group 1, lesson A and an
            // active enrollment.
            Assert.Equal((1, lessonA, false), (added.GroupId, added.LessonId.Value, added.Canceled));
            // The user name is the uname followed by LoginTemplate: "student4" +
            // "@velvidor.local".
            Assert.Equal("student4@velvidor.local", added.User.UserName);
            Assert.Contains(db.UserRoles.Where(r => r.UserId == added.UserId), r => r.RoleId == 4);
            var moved = enrollments.Single(e => e.User.UName == "student1");
            // Group B was added after the seeded group 1, and 2 is the id the test expects it to
            // have received.
            Assert.Equal((2, true), (moved.GroupId, moved.Changed));
            Assert.Equal(2, db.ExamEnrollment.Single(e => e.EnrollmentId == examEnrollment).GroupId);
            Assert.Equal("zeynep@university.example", enrollments.Single(e => e.User.UName == "student2").User.Email2);
            Assert.True(enrollments.Single(e => e.User.UName == "student5").Canceled);
            Assert.False(enrollments.Single(e => e.User.UName == "student3").Canceled);
            // Active enrollments after the run: student1, student2, student3 and student4 make 4,
            // while student5 is canceled.
            Assert.Equal(4, db.CourseStats.Single(c => c.CourseId == 1).EnrollmentCount);
            // Lesson A holds student2, student3 and student4 (3), and lesson B holds only student1
            // (1).
            Assert.Equal(3, db.Lesson.Single(l => l.LessonId == lessonA).CountStudent);
            Assert.Equal(1, db.Lesson.Single(l => l.LessonId == lessonB).CountStudent);
            var item = db.SyncItem.Single(s => s.SyncId == syncId);
            // One student added (student4), one canceled (student5) and one returned (student3).
            Assert.Equal((6, 1, 1, 1), (item.State, item.StudentAdded, item.StudentCanceled, item.StudentReturned));
        }

        var history = new MongoClient(host.Mongo.ConnectionString).GetDatabase("velvidor_sync");
        // The run must leave exactly one Sync history entry and one completed course entry for its
        // SyncId.
        Assert.Equal(1, history.GetCollection<BsonDocument>("Sync").CountDocuments(new BsonDocument("SyncId", syncId)));
        Assert.Equal(1, history.GetCollection<BsonDocument>("Courses").CountDocuments(new BsonDocument { { "SyncId", syncId }, { "Completed", true } }));
    }

    [Fact]
    public async Task Loading_a_sync_again_on_the_same_connection_shows_it_again()
    {
        // Provider 3 matches the sync/zenronia case of the theory above.
        using var run = host.Start(3);
        const int syncId = 110;
        using (var db = run.Db())
        {
            // Without FileName "Next", Load only loads the item and does not go on to Check and
            // Start.
            db.SyncItem.Add(new SyncItem { SyncId = syncId, CompanyId = 1, CourseId = 1, StartDate = DateTime.Now, SyncUser = "admin" });
            db.SaveChanges();
        }

        // The semaphore counts Loaded events, so each Load must raise its own.
        using var loaded = new SemaphoreSlim(0);
        await using var connection = await run.Hub("sync/zenronia");
        connection.On<System.Text.Json.JsonElement, System.Text.Json.JsonElement>("Loaded", (_, _) => loaded.Release());
        await connection.StartAsync();
        var options = new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", SyncId = syncId, UserId = 1, UserName = "admin", LoginTemplate = "@velvidor.local" };
        await connection.InvokeAsync("Load", options);
        Assert.True(await loaded.WaitAsync(TimeSpan.FromSeconds(10)));
        // A second Load on the same open connection must raise Loaded again; otherwise the wait
        // below returns false.
        await connection.InvokeAsync("Load", options);

        Assert.True(await loaded.WaitAsync(TimeSpan.FromSeconds(10)));
    }

    /// <summary>
    /// Adds a student user with one enrollment in course 1, group 1 and role 4, without saving; the
    /// caller's SaveChanges stores both.
    /// </summary>
    private static User Student(TDb db, string uname, string number, bool canceled)
    {
        var user = new User { CompanyId = 1, UName = uname, UserName = uname + "@velvidor.local", Email = uname + "@velvidor.local", StudentNo = number, Name = uname, Surname = "Öğrenci", RoleId = 4, Enable = true, UnitsAll = false, UserKey = Guid.NewGuid(), CUName = "Sys", UUName = "Sys" };
        user.Enrollment.Add(new Enrollment { CourseId = 1, GroupId = 1, Active = true, Canceled = canceled, EnrollDate = DateTime.Now, CDate = DateTime.Now });
        db.User.Add(user);
        return user;
    }
}
