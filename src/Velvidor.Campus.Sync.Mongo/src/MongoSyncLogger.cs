/*
 * Keeps a per-company MongoDB copy of sync runs and their courses, enrollments and students,
 * filling it from the ISyncStore on first read and exporting it to JSON files for archiving. Load
 * must run first: it sets the database name and connection string that the lazy Client and
 * Database properties read. Each course is spread over three collections (Courses, Enrollments,
 * Students) that are matched on SyncId and CourseId, or on the shared _id when written by
 * CourseUpdate. The archived readers rebuild the same shapes from the JSON files that SyncArchive
 * writes before it deletes the Mongo documents.
 */
using System.Text.Json;

using Microsoft.Extensions.Logging;

using MongoDB.Bson;
using MongoDB.Driver;

using Velvidor.Campus.Sync.Models;

namespace Velvidor.Campus.Sync
{
    public class MongoSyncLogger : ISyncLogger
    {
        /// <summary>
        /// Exposes the injected store; the methods below call through this property rather than the
        /// field.
        /// </summary>
        public ISyncStore Db => db;

        private readonly ILogger Logger;
        public ISyncStore db;

        /// <summary>
        /// Both are set only by Load and read lazily by Client and Database, so any collection
        /// access before Load uses null values.
        /// </summary>
        private string DatabaseName;
        private string Connection;

        /// <summary>
        /// Cached on first use; a later Load with different options does not replace an
        /// already-created client or database.
        /// </summary>
        protected IMongoClient _client;
        protected IMongoDatabase _database;

        public MongoSyncLogger(ISyncStore db, ILogger<ISyncLogger> logger)
        {
            Logger = logger;
            this.db = db;
        }

        /// <summary>
        /// Builds the database name from the company key, for example CompanyKey "acme" gives
        /// "acme_sync". The store is loaded first because the Mongo connection string comes from
        /// the store's options for that company, not from storeOptions itself.
        /// </summary>
        public SyncOptions Load(SyncStoreOptions storeOptions)
        {
            DatabaseName = $"{storeOptions.CompanyKey}_sync";
            Db.Load(storeOptions);
            var m= Db.OptionsGet(storeOptions.CompanyId);
            Connection = m.LogsConnection;
            return m;
        }

        #region Sync

        /// <summary>
        /// Sync Kaydı
        /// </summary>
        public IMongoCollection<SyncObject> Items => Database.GetCollection<SyncObject>("Sync");

        /// <summary>
        /// Returns the first Mongo document with this SyncId, or null when none exists.
        /// </summary>
        public SyncObject ItemGet(int id) => Items?.AsQueryable().FirstOrDefault(t => t.SyncId == id);

        /// <summary>
        /// Read-through cache: a sync missing from Mongo is fetched from the store, given a fresh
        /// ObjectId so the insert does not collide on _id, and inserted. Either way the returned
        /// object is the one now held in Mongo.
        /// </summary>
        public SyncObject ItemLoad(int id)
        {
            var res = ItemGet(id);
            if (res == null)
            {
                res = Db.ItemGet(id);
                res._id = ObjectId.GenerateNewId();
                Items.InsertOne(res);
            }
            return res;
        }

        /// <summary>
        /// Writes to the store first, then upserts into Mongo by SyncId so a sync not yet copied is
        /// inserted. The replace task is not awaited and the method returns true without checking
        /// either write.
        /// </summary>
        public bool ItemUpdate(SyncObject m)
        {
            Db.ItemUpdate(m);
            Items.ReplaceOneAsync(p => p.SyncId == m.SyncId, m, new ReplaceOptions { IsUpsert = true });
            return true;
        }

        /// <summary>
        /// Courses is the lazy sequence from CourseList(int), so its queries run only when the
        /// caller enumerates it.
        /// </summary>
        public SyncData SyncGet(int id)
        {
            return new SyncData
            {
                Data = ItemGet(id),
                Courses = CourseList(id)
            };
        }

        /// <summary>
        /// path is used as a directory prefix and concatenated directly, so it needs its trailing
        /// separator; only the first object in sync.json is returned. A missing file gives a failed
        /// result with a message, and read or parse exceptions are stored through SetError.
        /// </summary>
        public TResult<SyncObject> ItemArchived(int SyncId, string path)
        {
            var res = new TResult<SyncObject>();
            try
            {
                if (File.Exists($"{path}sync.json"))
                {
                    res.Data = JsonSerializer.Deserialize<List<SyncObject>>(File.ReadAllText($"{path}sync.json")).FirstOrDefault();
                    res.OnSuccess();
                }
                else
                {
                    res.Set(false, $"Dosya bulunamadı :{path}");
                }

            }
            catch (Exception ex)
            {

                res.SetError(ex);
            }
            return res;
        }
        /// <summary>
        /// Deletes the sync document and every course, student and enrollment document with this
        /// SyncId.
        /// </summary>
        public TResult SyncDelete(int id)
        {
            var res = new TResult();
            try
            {
                Items.DeleteOne(p => p.SyncId == id);
                Courses.DeleteMany(p => p.SyncId == id);
                Students.DeleteMany(p => p.SyncId == id);
                Enrollments.DeleteMany(p => p.SyncId == id);

                // Compacts every collection in the database to reclaim space after the deletes; if
                // that throws, repairDatabase is tried as a fallback, and both errors are logged
                // and recorded.
                try
                {
                    var collections = Database.ListCollectionNames().ToList();
                    foreach (var collection in collections)
                    {
                        var command = new BsonDocument
                        {
                            { "compact", collection }
                        };
                        Database.RunCommand<BsonDocument>(command);
                    }
                }
                catch (Exception ex)
                {
                    res.SetError(ex);
                    Logger.LogError(ex, "MongoStore.SyncDelete.Error");

                    try
                    {
                        var comm = new BsonDocument
                        {
                            { "repairDatabase", 1 }
                        };
                        Database.RunCommand<BsonDocument>(comm);
                    }
                    catch (Exception ext)
                    {
                        res.SetError(ext);
                        Logger.LogError(ext, "MongoStore.SyncDelete.Error");
                    }

                }
                // Runs even when the maintenance block caught an error; only an exception from the
                // deletes themselves reaches the outer catch.
                res.Set(true, "Kayıt silindi");
            }
            catch (Exception ex)
            {
                res.SetError(ex);
                Logger.LogError(ex, "MongoStore.SyncDelete.Error");
            }
            return res;
        }
        /// <summary>
        /// Exports the four collections for one sync into path, which must end with a separator,
        /// and only then deletes the Mongo documents. If any write throws, the catch skips the
        /// delete, so nothing is removed without its export. Data carries whether the delete
        /// succeeded.
        /// </summary>
        public TResult<bool> SyncArchive(int id,string path)
        {
            var res = new TResult<bool>();
            try
            {
                if (!Directory.Exists(path)){
                    Directory.CreateDirectory(path);
                }
                WriteJson(
                    $"{path}sync.json",
                    Items.AsQueryable().Where(t => t.SyncId == id).ToList()
                ) ;
                WriteJson(
                    $"{path}courses.json", 
                    Courses.AsQueryable().Where(t => t.SyncId == id).ToList()
                );
                WriteJson(
                    $"{path}enrollments.json",
                    Enrollments.AsQueryable().Where(t => t.SyncId == id).ToList()
                ); WriteJson(
                    $"{path}students.json",
                    Students.AsQueryable().Where(t => t.SyncId == id).ToList()
                ) ;
                res.Set(true, "Kayıt yedeklendi");
                res.Data = SyncDelete(id).IsSuccess;
            }
            catch (Exception ex)
            {
                res.SetError(ex);
            }
            return res;

        }

        /// <summary>
        /// An empty list writes nothing, so no file is created for it. An existing file is renamed
        /// first, for example courses.json becomes courses_backup_yyyy_MM_dd_HH_mm_ss.json, so
        /// earlier exports are kept; Replace changes every ".json" in the whole path, not just the
        /// extension.
        /// </summary>
        public void WriteJson<T>(string path, List<T> items)
        {
            if (items.Count > 0)
            {
                if (File.Exists(path))
                {
                    var path2 = path.Replace(".json", $"_backup_{DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss")}.json");
                    File.Move(path, path2);
                }
                using (StreamWriter file = File.CreateText(path))
                {
                    var res = JsonSerializer.Serialize(items);
                    file.Write(res);
                }
            }
        }

        #endregion

        /// <summary>
        /// Enrollment and student lists are stored as one document per course, apart from the
        /// course document, in collections of their own.
        /// </summary>
        public IMongoCollection<SCourseEnrollments> Enrollments => Database.GetCollection<SCourseEnrollments>("Enrollments");
        public IMongoCollection<SCourseStudents> Students => Database.GetCollection<SCourseStudents>("Students");
        public IMongoCollection<SCourse> Courses => Database.GetCollection<SCourse>("Courses");

        /// <summary>
        /// Read-through cache for courses: if Mongo has none for this sync, they are loaded from
        /// the store and inserted. When Mongo has them, the returned sequence is the lazy iterator,
        /// so every further enumeration re-runs its queries.
        /// </summary>
        public IEnumerable<SCourse> CourseList(SyncObject sync)
        {
            var list = CourseList(sync.SyncId);
            if (list == null || !list.Any())
            {
                list = Db.CourseList(sync).ToList();
                if (list.Any())
                {
                    Courses.InsertMany(list);
                }
            }
            return list;
        }
        /// <summary>
        /// Lazy iterator: for each course it runs two more queries to attach the enrollment and
        /// student lists, using empty lists when no matching document exists.
        /// </summary>
        public IEnumerable<SCourse> CourseList(int id)
        {
            foreach (var course in Courses.AsQueryable().Where(t => t.SyncId == id))
            {
                // Matches on SyncId and CourseId, as CourseGet does.
                var e = Enrollments.AsQueryable().FirstOrDefault(t => t.SyncId == id && t.CourseId == course.CourseId);
                if (e != null)
                {
                    course.Enrollments = e.Enrollments;
                }
                else
                {
                    course.Enrollments = new List<SEnrollment>();
                }
                var s = Students.AsQueryable().FirstOrDefault(t => t.SyncId == id && t.CourseId == course.CourseId);
                if (s != null)
                {
                    course.Students = s.Students;
                }
                else
                {
                    course.Students = new List<SStudent>();
                }

                yield return course;
            }
        }
        /// <summary>
        /// Reads the three files written by SyncArchive from the directory prefix path and joins
        /// them on CourseId alone, since the files already hold one sync. courses.json decides
        /// success, and the other two files are read whenever it exists.
        /// </summary>
        public TResult<List<SCourse>> CourseListArchived(int SyncId, string path)
        {
            var res = new TResult<List<SCourse>>();
            try
            {
                if (File.Exists($"{path}courses.json"))
                {
                    res.Data = JsonSerializer.Deserialize<List<SCourse>>(File.ReadAllText($"{path}courses.json"));
                    var ens = JsonSerializer.Deserialize<List<SCourseEnrollments>>(File.ReadAllText($"{path}enrollments.json"));
                    var sds = JsonSerializer.Deserialize<List<SCourseStudents>>(File.ReadAllText($"{path}students.json"));
                    foreach (var course in res.Data)
                    {
                        if (ens != null)
                        {
                            // A course without a matching entry gets an empty list.
                            course.Enrollments = ens.FirstOrDefault(e => e.CourseId == course.CourseId)?.Enrollments ?? new List<SEnrollment>();
                        }
                        else
                        {
                            course.Enrollments = new List<SEnrollment>();
                        }
                        if (sds != null)
                        {
                            course.Students = sds.FirstOrDefault(e => e.CourseId == course.CourseId)?.Students ?? new List<SStudent>();
                        }
                        else
                        {
                            course.Students = new List<SStudent>();
                        }
                    }
                    res.OnSuccess();
                }
                else
                {
                    res.Set(false, $"Dosya bulunamadı :{path}");
                }
            }
            catch (Exception ex)
            {
                res.SetError(ex);
            }
            return res;
        }

        /// <summary>
        /// Projects each course to its summary fields so the enrollment and student lists are not
        /// carried; the query runs when the result is enumerated.
        /// </summary>
        public IEnumerable<SCourseCore> CoreList(int id)
        { 
            return Courses.AsQueryable()
                .Where(t => t.SyncId == id)
                .Select(s => new SCourseCore
                {
                    SyncId = s.SyncId,
                    CourseId = s.CourseId,
                    CourseName = s.CourseName,
                    UnitId = s.UnitId,
                    UnitName = s.UnitName,
                    GroupsCount = s.GroupsCount,
                    LessonsCount = s.LessonsCount,
                    EnrollmentsCount = s.EnrollmentsCount,
                    StudentAdded = s.StudentAdded,
                    Checked = s.Checked,
                    CheckedDate = s.CheckedDate,
                    Loaded = s.Loaded,
                    Completed = s.Completed,
                    CompletedDate = s.CompletedDate,
                    LoadedDate = s.LoadedDate,
                    Progress = s.Progress,
                    Started = s.Started,
                    StartedDate = s.StartedDate,
                    Status = s.Status,
                    Step = s.Step,
                    StudentAddedError = s.StudentAddedError,
                    StudentCanceled = s.StudentCanceled,
                    StudentCanceledError = s.StudentCanceledError,
                    StudentChanged = s.StudentChanged,
                    StudentChangedError = s.StudentChangedError,
                    StudentDublicated = s.StudentDublicated,
                    StudentReturned = s.StudentReturned,
                    StudentReturnedError = s.StudentReturnedError,
                    StudentsCount = s.StudentsCount,
                    UnMappedCount = s.UnMappedCount,
                    UnMappedStudentCount = s.UnMappedStudentCount
                });
        }
        /// <summary>
        /// Unlike the other archived readers, path here is the full file path, and the file is
        /// parsed as summaries, so the fuller course records of courses.json fit it.
        /// </summary>
        public TResult<List<SCourseCore>> CoreListArchived(int id, string path)
        {
            var res = new TResult<List<SCourseCore>>();
            try
            {
                if (File.Exists(path))
                {
                    var json = File.ReadAllText(path);
                    res.Data = JsonSerializer.Deserialize<List<SCourseCore>>(json);
                    res.OnSuccess();
                }
                else
                {
                    res.Set(false, $"Dosya bulunamadı :{path}");
                }

            }
            catch (Exception ex)
            {

                res.SetError(ex);
            }
            return res;
        }


        /// <summary>
        /// Looks up the course, then attaches its enrollment and student lists from their
        /// collections by the same SyncId and CourseId, falling back to empty lists.
        /// </summary>
        public SCourse CourseGet(int SyncId, int CourseId)
        {
            var res = Courses.AsQueryable().FirstOrDefault(t => t.SyncId == SyncId && t.CourseId == CourseId);

            var e = Enrollments.AsQueryable().FirstOrDefault(t => t.SyncId == SyncId && t.CourseId == CourseId);
            if (e != null)
            {
                res.Enrollments = e.Enrollments;
            }
            else
            {
                res.Enrollments = new List<SEnrollment>();
            }
            var s = Students.AsQueryable().FirstOrDefault(t => t.SyncId == SyncId && t.CourseId == CourseId);
            if (s != null)
            {
                res.Students = s.Students;
            }
            else
            {
                res.Students = new List<SStudent>();
            }

            return res;
        }
        /// <summary>
        /// path is the full path of courses.json; the sibling files are found by replacing that
        /// file name, for example "/x/courses.json" gives "/x/enrollments.json". Enrollments and
        /// students are matched on CourseId only.
        /// </summary>
        public TResult<SCourse> CourseGetArchived(int SyncId, int CourseId, string path)
        {
            var res = new TResult<SCourse>();
            try
            {
                if (File.Exists(path))
                {
                    var json = File.ReadAllText(path);
                    var items = JsonSerializer.Deserialize<List<SCourse>>(json);
                    res.Data = items.FirstOrDefault(t => t.CourseId == CourseId);
                    var ens = JsonSerializer.Deserialize<List<SCourseEnrollments>>(File.ReadAllText(path.Replace("courses.json", "enrollments.json")));
                    var sds = JsonSerializer.Deserialize<List<SCourseStudents>>(File.ReadAllText(path.Replace("courses.json", "students.json")));
                    if (ens != null)
                    {
                        res.Data.Enrollments = ens.FirstOrDefault(e => e.CourseId == CourseId)?.Enrollments ?? new List<SEnrollment>();
                    }
                    else
                    {
                        res.Data.Enrollments = new List<SEnrollment>();
                    }
                    if (sds != null)
                    {
                        res.Data.Students = sds.FirstOrDefault(e => e.CourseId == CourseId)?.Students ?? new List<SStudent>();
                    }
                    else
                    {
                        res.Data.Students = new List<SStudent>();
                    }

                    res.OnSuccess();
                }
                else
                {
                    res.Set(false, $"Dosya bulunamadı :{path}");
                }

            }
            catch (Exception ex)
            {

                res.SetError(ex);
            }
            return res;
        }

        /// <summary>
        /// Splits the course into three documents that share the course's _id: its enrollments, its
        /// students and the course itself. The lists are set to null before the course is written,
        /// so the course document holds neither, and then put back so the caller's object is
        /// unchanged.
        /// </summary>
        public bool CourseUpdate(SCourse course)
        {
            var en = new SCourseEnrollments
            {
                CourseId = course.CourseId,
                CourseName = course.CourseName,
                Enrollments = course.Enrollments,
                SyncId = course.SyncId,
                UnitId = course.UnitId,
                UnitName = course.UnitName,
                _id = course._id
            };
            // .Result blocks until the upsert completes, so the three writes run in order.
            var r1 = Enrollments.ReplaceOneAsync(p => p._id == en._id, en, new ReplaceOptions { IsUpsert = true }).Result.ModifiedCount;
            course.Enrollments = null;
            var items = new SCourseStudents
            {
                CourseId = course.CourseId,
                CourseName = course.CourseName,
                Students = course.Students,
                SyncId = course.SyncId,
                UnitId = course.UnitId,
                UnitName = course.UnitName,
                _id = course._id
            };
            var r2 = Students.ReplaceOneAsync(p => p._id == en._id, items, new ReplaceOptions { IsUpsert = true }).Result.ModifiedCount;
            course.Students = null;
            // The return value reflects only this write. ModifiedCount is 0 when the upsert
            // inserts a new document or the replacement equals the stored one, so a first save
            // returns false.
            var r3 = Courses.ReplaceOneAsync(p => p._id == course._id, course, new ReplaceOptions { IsUpsert = true }).Result.ModifiedCount>0;
            course.Enrollments = en.Enrollments;
            course.Students = items.Students;
            return r3;
        }

        #region Connections

        /// <summary>
        /// Created on first access from the connection string set by Load.
        /// </summary>
        public IMongoClient Client
        {
            get
            {
                if (_client == null)
                {
                    _client = new MongoClient(Connection);
                }
                return _client;
            }
        }

        /// <summary>
        /// Resolved on first access from the name set by Load and then reused by every collection
        /// property.
        /// </summary>
        public IMongoDatabase Database
        {
            get
            {
                if (_database == null)
                {
                    _database = Client.GetDatabase(DatabaseName);
                }
                return _database;
            }
        }
        #endregion

    }
}
