/*
 * Shows a stored sync run end to end. It points the campus Sync settings at the MongoDB log store,
 * makes sure a SyncItem row exists for the id, and loads the logger for that run. It prints the
 * run and its courses from MongoDB, then archives the run to a folder and reads it back from the
 * archive files. Archiving comes after the live reads, and the printout afterwards shows what
 * SyncGet still finds in MongoDB.
 */
using Microsoft.Extensions.Logging.Abstractions;
using Velvidor.Campus.Sync;
using Velvidor.Data;

namespace Velvidor.Examples.Sync;

/// <summary>
/// `sync-history &lt;tdb&gt; &lt;mongo&gt; &lt;syncId&gt; &lt;archive-folder&gt;`: the sync history of one run (ISyncLogger on MongoDB); see README.
/// </summary>
public static class SyncHistory
{
    public static Task Run(string[] args)
    {
        // The arguments are tdb, mongo, syncId and archive-folder. The folder is made absolute and
        // given a trailing slash because file names such as courses.json are appended to it
        // directly. A non-numeric syncId makes int.Parse throw.
        var (mongo, syncId, path) = (args[1], int.Parse(args[2]), Path.GetFullPath(args[3]) + "/");
        using var campus = new SyncCampus(args[0]);
        campus.Settings("Sync", ("LogsConnection", mongo));
        // Find returns null for an absent key, and in that case a SyncItem row is added and saved
        // for the id.
        if (campus.Db.SyncItem.Find(syncId) == null)
        {
            campus.Db.SyncItem.Add(new SyncItem { SyncId = syncId, CompanyId = 1, CourseId = 1, StartDate = DateTime.Now, SyncUser = "admin" });
            campus.Db.SaveChanges();
        }
        var history = new MongoSyncLogger(campus.Store, NullLogger<ISyncLogger>.Instance);
        history.Load(new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", SyncId = syncId, UserId = 1, UserName = "admin" });
        // ToList enumerates the whole course list for the loaded item; the list itself is not
        // kept.
        history.CourseList(history.ItemLoad(syncId)).ToList();

        var sync = history.SyncGet(syncId);
        Console.WriteLine($"sync {syncId}: state {sync.Data.State}, by {sync.Data.SyncUser}, {sync.Data.StudentAdded} added, {sync.Data.StudentCanceled} canceled");
        foreach (var core in history.CoreList(syncId))
        {
            // CourseId is nullable on the core row, and .Value throws when a row has none.
            var course = history.CourseGet(syncId, core.CourseId.Value);
            Console.WriteLine($"  course {core.CourseId} {core.CourseName}: status {core.Status}, {course.Students.Count} students, {course.Enrollments?.Count ?? 0} enrollments");
        }

        var archived = history.SyncArchive(syncId, path);
        Console.WriteLine($"archive to {path}: {archived.Message} (MongoDB records deleted: {archived.Data}); in MongoDB now: {history.SyncGet(syncId).Data?.SyncId.ToString() ?? "none"}");
        Console.WriteLine($"archived sync: {history.ItemArchived(syncId, path).Data?.SyncUser}");
        foreach (var course in history.CourseListArchived(syncId, path).Data ?? new()) Console.WriteLine($"  archived course {course.CourseId} {course.CourseName}: {course.Students?.Count} students");
        // Both the course list and the single course are read from courses.json inside the archive
        // folder.
        Console.WriteLine($"archived course list: {history.CoreListArchived(syncId, path + "courses.json").Data?.Count} course(s); course 1: {history.CourseGetArchived(syncId, 1, path + "courses.json").Data?.CourseName}");
        return Task.CompletedTask;
    }
}
