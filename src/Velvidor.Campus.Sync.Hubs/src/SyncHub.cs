/*
 * Runs a multi-step sync of students into course enrollments as a SignalR hub and streams each
 * state change to the clients of a sync. Connections join a group named after the sync id, and
 * every broadcast goes to that group. Load fills the shared static stores with the sync record and
 * its course list. Check then loads each course's groups, lessons, enrollments and students and
 * works out what must be added, changed, canceled or returned. Start applies those lists to the
 * database and fills in the counts. A sync whose FileName is "Next" moves from Load to Check to
 * Start without further calls, and Pause stops the running loops after their current course.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;
using Velvidor.Campus.Sync.Models;

namespace Velvidor.Campus.Sync.Hubs;

/// <summary>
/// Subclasses supply how students are read (Students) and how a sync is cleaned up (CleanUp).
/// </summary>
public abstract class SyncHub : Hub, ISyncHub
{
    /// <summary>
    /// Static, so every hub instance and connection shares it. SignalR creates a new hub per call,
    /// so only static or Context.Items state outlives a single invocation. Keyed by sync id.
    /// </summary>
    public static ConcurrentDictionary<int, SyncObject> SyncStore = new();
    /// <summary>
    /// Course lists per sync id. Check and Start read the same list objects, so flags such as
    /// Completed and Checked set on one call are seen by the next.
    /// </summary>
    public static ConcurrentDictionary<int, List<SCourse>> CourseStore = new();
    public static ConcurrentDictionary<string, int> UserStore = new(StringComparer.OrdinalIgnoreCase);
    public ISyncLogger _logger;
    /// <summary>
    /// Framework logger for exceptions. The sync's own record-keeping goes through ISyncLogger.
    /// </summary>
    public ILogger Logger;

    public SyncHub(ISyncLogger syncLogger, ILogger logger)
    {
        _logger = syncLogger;
        Logger = logger;
    }

    #region Properties

    public virtual bool ComparePhoto => true;

    /// <summary>
    /// Stored in the connection's Context.Items, so the value lasts across calls from the same
    /// connection but is not shared between connections.
    /// </summary>
    public SyncOptions? SyncOptions
    {
        get
        {
            if (Context != null && Context.Items.ContainsKey("SyncOptions"))
                return Context.Items["SyncOptions"] as SyncOptions;

            return null;
        }
        set => Context.Items["SyncOptions"] = value;
    }

    public SyncStoreOptions? Options
    {
        get
        {
            if (Context != null && Context.Items.ContainsKey("Options"))
                return Context.Items["Options"] as SyncStoreOptions;

            return null;
        }
        set => Context.Items["Options"] = value;
    }

    /// <summary>
    /// Per-connection logger that Load falls back to _logger for. The setter uses Items.Add, so it
    /// assigns the key only once per connection, and Load assigns it only through ??=.
    /// </summary>
    public ISyncLogger? SyncLogger
    {
        get
        {
            if (Context != null && Context.Items.ContainsKey("ISyncLogger"))
                return Context.Items["ISyncLogger"] as ISyncLogger;

            return null;
        }
        set => Context.Items.Add("ISyncLogger", value);
    }

    public List<int> SyncList = new();


    #endregion

    #region Methods

    #region Load

    /// <summary>
    /// Entry point a client calls first. It returns cached data when both stores already hold the
    /// sync, and otherwise loads and caches it.
    /// </summary>
    public async Task Load(SyncStoreOptions storeOptions)
    {
        Options = storeOptions;

        SyncLogger ??= _logger;

        SyncOptions = SyncLogger.Load(storeOptions);

        var id = storeOptions.SyncId;

        // Joining the group first means this caller also receives the Loading and Loaded
        // broadcasts that follow.
        await Groups.AddToGroupAsync(Context.ConnectionId, id.ToString());
        try
        {
            // Another connection already loaded this sync, so only the caller is answered and the
            // shared state is not broadcast again.
            if (SyncStore.ContainsKey(id) && CourseStore.ContainsKey(id))
            {
                SyncHubProxy.Loaded(Clients.Caller, SyncStore[id], CourseStore[id]);
                return;
            }


            StateChanged(id, SyncState.Loading);

            var syncObject = SyncLogger.ItemLoad(id);

            // The inner catch passes syncObject so the error is recorded on the record and
            // persisted. The outer catch has no record to attach it to.
            try
            {
                // A sync record without a course list is stale, for example after a failed
                // LoadCourses, so it is dropped before the fresh record is added.
                if (!CourseStore.ContainsKey(id)) SyncStore.TryRemove(id, out _);
                // TryAdd fails when a concurrent Load added the id between the removal and this
                // call. The caller then gets an error, and the existing entry is left in place.
                if (!SyncStore.TryAdd(id, syncObject))
                {
                    ErrorMessage(id, "Senkronizasyon yüklenemedi !");
                    return;
                }

                LoadCourses(id, syncObject);
            }
            catch (Exception e)
            {
                StateError(id, e, syncObject);
            }
        }
        catch (Exception e)
        {
            StateError(id, e);
        }
    }

    /// <summary>
    /// Persists the state only when a record is given. The group is always notified.
    /// </summary>
    public virtual void StateChanged(int id, SyncState state, SyncObject? sync = null)
    {
        if (sync != null)
        {
            sync.State = state;
            SyncUpdate(sync);
        }

        SyncHubProxy.StateChanged(Clients.Group(id.ToString()), state);
    }

    /// <summary>
    /// Keeps both the exception and its message on the record before broadcasting Error, so the
    /// failure survives in the persisted record.
    /// </summary>
    public virtual void StateError(int id, Exception ex, SyncObject? sync = null)
    {
        if (sync != null)
        {
            sync.StateError = ex;
            sync.StateMessage = ex.Message;
        }

        Logger.LogError(ex, "velvidor.campus.sync.hub.stateerror:{0}", id);
        StateChanged(id, SyncState.Error, sync);
    }

    public virtual void StateErrorMessage(int id, string message, SyncObject? sync = null)
    {
        if (sync != null)
        {
            sync.StateMessage = message;
        }

        StateChanged(id, SyncState.Error, sync);
    }

    public virtual void Error(int id, Exception ex)
    {
        ErrorMessage(id, ex.Message);
    }

    public virtual void ErrorMessage(int id, string ex)
    {
        SyncHubProxy.OnError(Clients.Group(id.ToString()), ex);
    }

    /// <summary>
    /// Always returns true here. Subclasses may override it.
    /// </summary>
    public virtual bool CourseBegin(SyncObject sync)
    {
        return true;
    }

    /// <summary>
    /// Caches the sync's course list and totals its counters. An empty list finishes the sync at
    /// once as SyncCompleted, and nothing is cached for it.
    /// </summary>
    public virtual void LoadCourses(int id, SyncObject sync)
    {
        var courses = SyncLogger.CourseList(sync).ToList();
        if (courses.Count > 0)
        {
            // TryAdd fails when a list for this id is already cached. The record is then marked
            // Error, but the group still receives Loaded along with the newly read list.
            if (!CourseStore.TryAdd(id, courses) || courses.Count == 0)
            {
                sync.State = SyncState.Error;
                SyncUpdate(sync);
                SyncHubProxy.Loaded(Clients.Group(id.ToString()), sync,courses);
                ErrorMessage(id, "Eğitimler yüklenemedi !");
                return;
            }

            sync.State = SyncState.Loaded;

            sync.CoursesCount = courses.Count;
            // Totals over all courses. For example, two courses with 3 and 5 lessons give
            // LessonsCount 8.
            sync.LessonsCount = courses.Sum(t => t.LessonsCount);
            sync.GroupsCount = courses.Sum(t => t.GroupsCount);
            sync.EnrollmentsCount = courses.Sum(t => t.EnrollmentsCount);

            SyncUpdate(sync);
            SyncHubProxy.Loaded(Clients.Group(id.ToString()), sync, courses);

            if (sync.FileName == "Next") Check(id);
        }
        else
        {
            StateChanged(id, SyncState.SyncCompleted, sync);
        }
    }

    #endregion

    #region Check

    /// <summary>
    /// Throws KeyNotFoundException if Load has not cached both stores for this id.
    /// </summary>
    public virtual void Check(int id)
    {
        var syncObject = SyncStore[id];

        StateChanged(id, SyncState.CheckStarted, syncObject);

        // A deferred query: each Count and Sum below re-filters the list, so it reflects Completed
        // as it stands after the loop.
        var courses = CourseStore[id].Where(t => !t.Completed);

        foreach (var course in courses)
        {
            try
            {
                // Pause on another call changes this shared record. The loop then continues
                // without acting, which skips every remaining course.
                if (syncObject.State == SyncState.Paused)
                    continue;

                // A failing course is reported and the loop carries on with the next one.
                CourseCheck(course);
            }
            catch (Exception e)
            {
                ErrorMessage(id, "Eğitimde hata oluştu :" + course.CourseName + " ; " + e.Message);
            }
        }


        try
        {
            // The totals cover only courses not yet completed.
            syncObject.CoursesCount = courses.Count();
            syncObject.GroupsCount = courses.Sum(t => t.GroupsCount);
            syncObject.LessonsCount = courses.Sum(t => t.LessonsCount);
            syncObject.UnMappedCount = courses.Sum(t => t.UnMappedCount);

            syncObject.EnrollmentsCount = courses.Sum(t => t.EnrollmentsCount);
            syncObject.StudentsCount = courses.Sum(t => t.StudentsCount);

            syncObject.StudentAdded = courses.Sum(t => t.StudentAdded);
            syncObject.StudentAddedError = courses.Sum(t => t.StudentAddedError);

            syncObject.StudentCanceled = courses.Sum(t => t.StudentCanceled);
            syncObject.StudentCanceledError = courses.Sum(t => t.StudentCanceledError);

            syncObject.StudentChanged = courses.Sum(t => t.StudentChanged);
            syncObject.StudentChangedError = courses.Sum(t => t.StudentChangedError);

            syncObject.StudentReturned = courses.Sum(t => t.StudentReturned);
            syncObject.StudentReturnedError = courses.Sum(t => t.StudentReturnedError);

            syncObject.UnMappedStudentCount = courses.Sum(t => t.UnMappedStudentCount);
            syncObject.StudentDublicated = courses.Sum(t => t.StudentDublicated);
        }
        catch (Exception e)
        {
            Error(id, e);
        }

        // A paused check neither reports CheckCompleted nor chains to Start.
        if (syncObject.State == SyncState.Paused) return;

        StateChanged(id, SyncState.CheckCompleted, syncObject);

        if (syncObject.FileName == "Next") Start(id);
    }

    public virtual void Start(int id)
    {
        var syncObject = SyncStore[id];

        try
        {
            StateChanged(id, SyncState.SyncStarted, syncObject);

            // ToList snapshots the pending courses. CourseSync sets Completed, so the sums below
            // still cover exactly the courses attempted in this run.
            var courses = CourseStore[id].Where(t => !t.Completed).ToList();
            foreach (var course in courses)
            {
                try
                {
                    if (syncObject.State == SyncState.Paused)
                        continue;

                    CourseSync(course);
                }
                catch (Exception e)
                {
                    ErrorMessage(id, "Eğitimde hata oluştu :" + course.CourseName + " ; " + e.Message);
                }
            }


            // A paused run gets no completion date and no SyncCompleted state, but its error
            // counts are still refreshed.
            if (syncObject.State != SyncState.Paused)
                syncObject.CompletedDate = DateTime.Now;
            syncObject.StudentAddedError = courses.Sum(t => t.StudentAddedError);
            syncObject.StudentCanceledError = courses.Sum(t => t.StudentCanceledError);
            syncObject.StudentChangedError = courses.Sum(t => t.StudentChangedError);
            syncObject.StudentReturnedError = courses.Sum(t => t.StudentReturnedError);
            syncObject.StudentDublicated = courses.Sum(t => t.StudentDublicated);
            syncObject.UnMappedCount = courses.Sum(t => t.UnMappedCount);
            syncObject.UnMappedStudentCount = courses.Sum(t => t.UnMappedStudentCount);


            if (syncObject.State != SyncState.Paused)
                StateChanged(id, SyncState.SyncCompleted, syncObject);
        }
        catch (Exception e)
        {
            StateChanged(id, SyncState.Error, syncObject);
            Logger.LogError(e, "SyncHub.Start.Error");
        }
    }

    /// <summary>
    /// Only sets the flag and persists it. The running Check or Start loops read it before each
    /// course, so work stops after the current course. An unknown id is ignored.
    /// </summary>
    public virtual void Pause(int id)
    {
        if (SyncStore.ContainsKey(id))
        {
            var syncObject = SyncStore[id];
            syncObject.State = SyncState.Paused;
            SyncLogger.ItemUpdate(syncObject);

            SyncHubProxy.Paused(Clients.Group(id.ToString()), syncObject);
        }
    }

    public virtual void SyncUpdate(SyncObject sync)
    {
        SyncLogger.ItemUpdate(sync);
    }

    /// <summary>
    /// Status goes to 2 when a course starts, 3 once its data is loaded, 4 after CourseCompare, and
    /// 9 on failure. The Started and Loaded flags make a re-run skip the steps already done.
    /// </summary>
    public virtual void CourseCheck(SCourse course)
    {
        try
        {
            if (!course.Started)
            {
                course.Started = true;
                course.StartedDate = DateTime.Now;
                course.Status = 2;
                CourseUpdate("Group", course);
            }

            if (!course.Loaded)
            {
                // Fills the course's groups, lessons and enrollments from the database. Each
                // CourseUpdate pushes the step label to clients between calls.
                SyncLogger.Db.CGroups(course);
                CourseUpdate("Lesson", course);
                SyncLogger.Db.Lessons(course);
                CourseUpdate("Enrollment", course);
                SyncLogger.Db.Enrollments(course);
                CourseUpdate("Student", course);

                // The subclass fills course.Students, which CourseCompare matches against
                // Enrollments by UName.
                Students(course);

                course.Loaded = true;
                course.LoadedDate = DateTime.Now;
                course.Status = 3;
                CourseUpdate("Added", course);
            }

            CourseCompare(course);
        }
        catch (Exception e)
        {
            Logger.LogError(e, "SyncHub.CourseCheck.Error");
            course.Status = 9;
            CourseUpdate("Group", course);
        }
    }

    /// <summary>
    /// Builds the four action lists once per course by matching Students against Enrollments on
    /// UName. The Checked flag keeps a second call from rebuilding them.
    /// </summary>
    public virtual void CourseCompare(SCourse course)
    {
        if (!course.Checked)
        {
            // A left join that keeps students with no enrollment of the same UName. Students
            // without a GroupId are left out, because they cannot be enrolled.
            var added = (from s in course.Students
                    join e in course.Enrollments on s.UName equals e.UName into sd
                    from p in sd.DefaultIfEmpty()
                    where p == null && s.GroupId.HasValue
                    select s)
                .ToList();

            course.Added = added;

            course.StudentAdded = course.Added.Count;
            CourseUpdate("Changed", course);

            // An inner join that flags an enrollment whose student has a different non-null group,
            // or any non-empty field that differs. Email and phone are only trimmed. Name,
            // surname, student number and photo are also compared case-insensitively. A UName
            // listed twice among students yields two rows.
            var changed = (from s in course.Enrollments
                    join e in course.Students on s.UName equals e.UName
                    where (e.GroupId != null && e.GroupId != s.GroupId)
                          || (!string.IsNullOrEmpty(e.Email) && s.Email?.Trim() != e.Email.Trim())
                          || (!string.IsNullOrEmpty(e.PhoneNumber) && s.PhoneNumber?.Trim() != e.PhoneNumber?.Trim())
                          || (!string.IsNullOrEmpty(e.Name) && s.Name?.ToLower().Trim() != e.Name?.ToLower().Trim())
                          || (!string.IsNullOrEmpty(e.Surname) && s.Surname?.ToLower().Trim() != e.Surname?.ToLower().Trim())
                          || (!string.IsNullOrEmpty(e.StudentNo) && s.StudentNo?.ToLower().Trim() != e.StudentNo?.ToLower().Trim())
                          || (ComparePhoto && !string.IsNullOrEmpty(e.PhotoUrl) && s.Photo?.ToLower().Trim() != e.PhotoUrl?.ToLower().Trim())
                          || (!ComparePhoto && !string.IsNullOrEmpty(e.PhotoUrl) && string.IsNullOrEmpty(s.Photo))
                    select new SEnrollment
                    {
                        //Enrollment
                        UName = s.UName,
                        Email = s.Email,
                        IdentityNo = s.IdentityNo,
                        Name = s.Name,
                        StudentNo = s.StudentNo,
                        Surname = s.Surname,
                        Gender = s.Gender,
                        PhoneNumber = s.PhoneNumber,
                        Photo = s.Photo,
                        UserId = s.UserId,
                        UserKey = s.UserKey,

                        //StudentInfo
                        FacultyId = s.FacultyId,
                        FacultyName = s.FacultyName,
                        DepartmentId = s.DepartmentId,
                        DepartmentName = s.DepartmentName,
                        LessonId = s.LessonId,
                        LessonName = s.LessonName,
                        GroupId = s.GroupId,
                        GroupKey = s.GroupKey,
                        GroupName = s.GroupName,
                        EnrollmentId = s.EnrollmentId,
                        EnrollKey = s.EnrollKey,
                        Canceled = s.Canceled,

                        //ChangeData
                        ChangedGroupId = e.GroupId,
                        ChangedGroupName = e.GroupName,
                        ChangedName = e.Name,
                        ChangedSurname = e.Surname,
                        ChangedEmail = e.Email,
                        ChangedPhoneNumber = e.PhoneNumber,
                        ChangedPhoto = e.PhotoUrl
                    }).ToList();


            course.Changed = changed;
            course.StudentChanged = course.Changed.Count;
            CourseUpdate("Canceled", course);

            // Enrollments that are not yet canceled and whose UName has no student, or a student
            // without a group.
            var canceled = (from s in course.Enrollments
                    join e in course.Students on s.UName equals e.UName into sd
                    from p in sd.DefaultIfEmpty()
                    where (p == null || !p.GroupId.HasValue) && !s.Canceled
                    select s)
                .ToList();
            course.Canceled = canceled;

            course.StudentCanceled = course.Canceled.Count;
            CourseUpdate("Returned", course);


            // Canceled enrollments whose student now has a group again.
            var returned = (from e in course.Enrollments
                    join s in course.Students on e.UName equals s.UName
                    where e.Canceled && s.GroupId.HasValue
                    select e)
                .ToList();
            course.Returned = returned;

            course.StudentReturned = course.Returned.Count;


            // UNames that occur more than once among students. For example, "a","a","b" gives
            // ["a"] and StudentDublicated 1.
            course.DublicatedStudents = (from s in course.Students
                group s by s.UName
                into g
                where g.Count() > 1
                select g.Key).ToList();

            course.StudentDublicated = course.DublicatedStudents.Count;

            course.Checked = true;
            course.CheckedDate = DateTime.Now;
            course.Status = 4;
            CourseUpdate("Checked", course);
        }
    }

    /// <summary>
    /// Applies the lists in a fixed order: add, change, cancel, return, then stats. Status moves 5,
    /// 6, 7, and Completed stops later Check and Start runs from touching the course again.
    /// </summary>
    public virtual void CourseSync(SCourse course)
    {
        course.Status = 5;
        CourseUpdate("Add", course);
        StudentsAdd(course);

        CourseUpdate("Change", course);
        StudentsChanged(course);

        CourseUpdate("Cancel", course);
        StudentsCancel(course);

        CourseUpdate("Return", course);
        StudentsReturn(course);

        course.Status = 6;
        CourseUpdate("Stats", course);
        StatsUpdate(course);

        course.Completed = true;
        course.CompletedDate = DateTime.Now;
        course.Status = 7;
        CourseUpdate("End", course);
    }

    /// <summary>
    /// Three separate try blocks, so one failed stats write does not stop the others. SyncId.Value
    /// requires the course's SyncId to be set.
    /// </summary>
    public virtual void StatsUpdate(SCourse course)
    {
        try
        {
            SyncLogger.Db.StatsCourse(course);
        }
        catch (Exception e)
        {
            ErrorMessage(course.SyncId.Value, "Eğitim öğrenci sayıları veritabanaına yazılamadı !");
            Logger.LogError(e, "SyncHub.StatsCourse.Error");
        }

        try
        {
            SyncLogger.Db.StatsGroup(course);
        }
        catch (Exception e)
        {
            ErrorMessage(course.SyncId.Value, "Grup öğrenci sayıları veritabanaına yazılamadı !");
            Logger.LogError(e, "SyncHub.StatsGroup.Error");
        }

        try
        {
            SyncLogger.Db.StatsLesson(course);
        }
        catch (Exception e)
        {
            ErrorMessage(course.SyncId.Value, "Ders öğrenci sayıları veritabanaına yazılamadı !");
            Logger.LogError(e, "SyncHub.StatsLesson.Error");
        }
    }

    /// <summary>
    /// Persists the course first, then sends the group only the BaseGet projection labelled with
    /// the step.
    /// </summary>
    public virtual void CourseUpdate(string step, SCourse? course)
    {
        if (course != null)
        {
            SyncLogger.CourseUpdate(course);
            SyncHubProxy.CourseUpdated(Clients.Group(course.SyncId.ToString()), course.BaseGet(step));
        }
    }

    /// <summary>
    /// Sends only the ids and progress counter, so per-student updates stay small.
    /// </summary>
    public virtual void CourseProgress(SCourse? course)
    {
        if (course != null)
        {
            var core = new SCourseCore {SyncId = course.SyncId, CourseId = course.CourseId, Progress = course.Progress};
            SyncHubProxy.CourseProgress(Clients.Group(course.SyncId.ToString()), core);
        }
    }

    public virtual void StudentsAdd(SCourse course)
    {
        if (course != null && course.Added.Count > 0)
        {
            course.Progress = 0;
            foreach (var student in course.Added)
            {
                try
                {
                    // A student without a lesson or group cannot be enrolled. The message records
                    // which lesson was unmatched.
                    if (student is { LessonId: not null, GroupId: not null })
                    {
                        // A missing or zero UserId is first resolved or created through
                        // StudentFindAdd. If that still leaves no positive id, the student fails
                        // below.
                        if (student.UserId is null or 0)
                            SyncLogger.Db.StudentFindAdd(student);

                        if (student.UserId > 0 && student.EnrollmentId is null)
                        {
                            // Success depends on whether EnrollmentAdd returned an id.
                            student.EnrollmentId = SyncLogger.Db.EnrollmentAdd(student);
                            student.Success = student.EnrollmentId != null;
                        }
                        else
                        {
                            student.Success = false;
                            student.Message = "Kullanıcı bulunamadı yada kayıt zaten var";
                        }
                    }
                    else
                    {
                        student.Success = false;
                        student.Message = student.LessonName + " (" + student.LessonKey + ")";
                    }
                }
                catch (Exception e)
                {
                    // Rolls back the database work for this student, and the loop goes on with the
                    // next one.
                    Rollback();
                    student.Success = false;
                    student.Message = e.Message;
                    student.Error = e;
                }

                course.Progress++;
                CourseProgress(course);
            }

            course.UnMappedCount = course.UnMapped.Count;
            // Counts only entries explicitly marked failed. The progress counter is reset to 0 so
            // the next phase counts from zero.
            course.StudentAddedError = course.Added.Count(t => t.Success == false);
            course.Progress = 0;
            CourseProgress(course);
        }
    }

    public virtual void Rollback()
    {
        SyncLogger.Db.Rollback();
    }

    public virtual void StudentsCancel(SCourse course)
    {
        course.Progress = 0;
        // Only enrollments not already canceled are sent to EnrollmentCancel. StudentCanceled
        // below still counts the whole list.
        var cancels = course.Canceled.Where(t => t.Canceled == false).ToList();
        foreach (var enrollment in cancels)
        {
            try
            {
                SyncLogger.Db.EnrollmentCancel(course.SyncId.Value, enrollment);
            }
            catch (Exception e)
            {
                enrollment.Success = false;
                enrollment.Message = e.Message;
                enrollment.Error = e;
            }

            course.Progress++;
            CourseProgress(course);
        }

        course.StudentCanceled = course.Canceled.Count;
        course.StudentCanceledError = course.Canceled.Count(t => t.Success == false);
        course.Progress = 0;
        CourseProgress(course);
    }

    public virtual void StudentsReturn(SCourse course)
    {
        // Progress is not reset here. It starts at 0 because StudentsCancel, which runs just
        // before in CourseSync, ends by resetting it.
        foreach (var enrollment in course.Returned)
        {
            try
            {
                SyncLogger.Db.EnrollmentReturn(course.SyncId.Value, enrollment);
            }
            catch (Exception e)
            {
                enrollment.Success = false;
                enrollment.Message = e.Message;
                enrollment.Error = e;
            }

            course.Progress++;
            CourseProgress(course);
        }

        course.StudentReturned = course.Returned.Count;
        course.StudentReturnedError = course.Returned.Count(t => t.Success == false);
        course.Progress = 0;
        CourseProgress(course);
    }

    public virtual void StudentsChanged(SCourse course)
    {
        course.Progress = 0;
        foreach (var enrollment in course.Changed)
        {
            try
            {
                // When the group changes, the current enrollment is backed up before StudentUpdate
                // overwrites it.
                if (enrollment.ChangedGroupId != null && enrollment.GroupId != enrollment.ChangedGroupId) SyncLogger.Db.EnrollmentBackup(course.SyncId.Value, enrollment);

                SyncLogger.Db.StudentUpdate(course.SyncId.Value, enrollment);
                enrollment.Success = true;
            }
            catch (Exception e)
            {
                enrollment.Success = false;
                enrollment.Message = e.Message;
                enrollment.Error = e;
            }

            course.Progress++;
            CourseProgress(course);
        }

        course.StudentChanged = course.Changed.Count;
        course.StudentChangedError = course.Changed.Count(t => t.Success == false);
        course.Progress = 0;
        CourseProgress(course);
    }
    #endregion
    #endregion

    /// <summary>
    /// Must fill course.Students. CourseCheck calls it after the groups, lessons and enrollments
    /// are loaded.
    /// </summary>
    public abstract void Students(SCourse course);
    public abstract void CleanUp(int SyncId);
}
