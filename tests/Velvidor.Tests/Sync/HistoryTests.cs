/*
 * Two tests drive the sync logger resolved from the scope of a fresh sync run. Each seeds SyncItem
 * rows in the campus database and loads the logger for company 1. It then takes the course through
 * ItemLoad and CourseList, sets its students, saves it with CourseUpdate and reads it back. The
 * first test also archives to a temporary folder and reads the archive.
 */
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Campus;
using Velvidor.Campus.Sync;
using Velvidor.Data;

namespace Velvidor.Tests.Sync;

/// <summary>
/// Sync history as the campus admin site reads it through the program's ISyncLogger (MongoDB): a sync item and its course
/// copied from the campus database, the run's students kept with the course, then read back, archived to JSON files
/// (which deletes and compacts the MongoDB records) and read back from the archive.
/// </summary>
public class HistoryTests : IClassFixture<SyncHost>
{
    /// <summary>
    /// One fixture serves every test of the class; each test starts its own run from it and
    /// disposes it.
    /// </summary>
    private readonly SyncHost host;

    public HistoryTests(SyncHost host) => this.host = host;

    [Fact]
    public void A_sync_is_read_back_then_archived_to_files_and_read_from_them()
    {
        const int syncId = 300;
        using var run = host.Start(3);
        using (var db = run.Db())
        {
            // The item must be in the campus database before ItemLoad reads it.
            db.SyncItem.Add(new SyncItem { SyncId = syncId, CompanyId = 1, CourseId = 1, StartDate = DateTime.Now, SyncUser = "admin" });
            db.SaveChanges();
        }
        // The trailing "/" lets file names be appended by concatenation, as with courses.json
        // below.
        var path = Directory.CreateTempSubdirectory("velvidor-archive-").FullName + "/";
        using var scope = run.Scope();
        var history = scope.ServiceProvider.GetRequiredService<ISyncLogger>();
        // Load comes before every other logger call; it binds the logger to the company and the
        // sync.
        history.Load(new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", SyncId = syncId, UserId = 1, UserName = "admin" });
        // Single: the item names one course, so exactly one course is copied.
        var course = history.CourseList(history.ItemLoad(syncId)).Single();
        course.Students = new List<SStudent> { new() { SyncId = syncId, CourseId = 1, UName = "student9", Name = "Deniz" } };
        // The count is set alongside the list; CoreList below is checked by StudentsCount, not by
        // the list.
        course.StudentsCount = 1;
        history.CourseUpdate(course);

        var sync = history.SyncGet(syncId);
        Assert.Equal(("admin", 1), (sync.Data.SyncUser, sync.Courses.Count()));
        Assert.Equal(1, history.CoreList(syncId).Single().StudentsCount);
        Assert.Equal("student9", history.CourseGet(syncId, 1).Students.Single().UName);

        // Data is true on success; Message is shown by the assertion when it fails.
        var archived = history.SyncArchive(syncId, path);
        Assert.True(archived.IsSuccess && archived.Data, archived.Message);
        // Once archived, the MongoDB record is gone and SyncGet yields null Data.
        Assert.Null(history.SyncGet(syncId).Data);
        Assert.Equal("admin", history.ItemArchived(syncId, path).Data.SyncUser);
        Assert.Equal("student9", history.CourseListArchived(syncId, path).Data.Single().Students.Single().UName);
        // The core and course readers of the archive take the courses.json file, not the folder.
        Assert.Equal(1, history.CoreListArchived(syncId, path + "courses.json").Data.Single().StudentsCount);
        Assert.Equal("Programlamaya Giriş", history.CourseGetArchived(syncId, 1, path + "courses.json").Data.CourseName);
        // Reached only when every assertion passed.
        Directory.Delete(path, true);
    }

    [Fact]
    public void A_course_in_a_later_sync_shows_only_the_students_of_that_sync()
    {
        using var run = host.Start(3);
        using (var db = run.Db())
        {
            // Two syncs over the same course 1.
            db.SyncItem.Add(new SyncItem { SyncId = 301, CompanyId = 1, CourseId = 1, StartDate = DateTime.Now, SyncUser = "admin" });
            db.SyncItem.Add(new SyncItem { SyncId = 302, CompanyId = 1, CourseId = 1, StartDate = DateTime.Now, SyncUser = "admin" });
            db.SaveChanges();
        }
        using var scope = run.Scope();
        var history = scope.ServiceProvider.GetRequiredService<ISyncLogger>();
        history.Load(new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", SyncId = 301, UserId = 1, UserName = "admin" });
        var first = history.CourseList(history.ItemLoad(301)).Single();
        first.Students = new List<SStudent> { new() { SyncId = 301, CourseId = 1, UName = "student9", Name = "Deniz" } };
        history.CourseUpdate(first);
        // The second sync's course is saved without students; the check below shows it must not
        // carry over the first sync's student.
        history.CourseUpdate(history.CourseList(history.ItemLoad(302)).Single());

        Assert.Empty(history.CourseList(302).Single().Students);
    }
}
