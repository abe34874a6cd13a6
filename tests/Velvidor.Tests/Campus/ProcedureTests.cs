/*
 * Calls the campus database's stored procedures through TDb and checks the rows they leave. Every
 * test takes a fresh copy of the seeded database from campus.Copy and disposes it at the end, so
 * its changes stay in that copy. Helpers add what a procedure needs beyond the seed: OpenSessions
 * enrolls an exam's students and opens their sessions, Answer attaches live or archived answers to
 * a session, and Exec runs a raw procedure call with parameters. The tests cover enabling and
 * clearing the organisation tree, stats rebuilds, term weeks, virtual class scheduling and
 * provider choice, and the exam session cycle.
 */
using System.Globalization;
using Microsoft.EntityFrameworkCore;
using Velvidor.Data;

namespace Velvidor.Tests.Campus;

/// <summary>
/// The stored procedures the code calls, each on a copy of the seeded database, called the way its
/// caller calls it: through the caller where it sits in a library (007, 016); a caller inside the Campus
/// Student app (055) is named beside the call, which uses its own SQL text.
/// </summary>
[Collection(nameof(CampusCollection))]
public class ProcedureTests(CampusDb campus)
{
    /// <summary>
    /// ExecuteSqlRaw turns {0}, {1}, and so on into parameters from args and returns the affected
    /// row count.
    /// </summary>
    private static int Exec(TDb db, string sql, params object[] args) => db.Database.ExecuteSqlRaw(sql, args);

    /// <summary>
    /// Returns the id of the user with this UName. Single throws unless exactly one user matches.
    /// </summary>
    private static int User(TDb db, string name) => db.User.Single(u => u.UName == name).Id;

    [Fact]
    public void Organisation_EnableAll_TurnsTheFacultysRowsOff_AndLeavesAdminsOn()
    {
        using var scope = campus.Copy();
        var db = scope.Db();
        // faculty limits each call to faculty 1, and the null all leaves the next filter open.
        int? faculty = 1, all = null;
        // Turns off the faculty first, then each level under it.
        db.FacultyEnableAll(1, false);
        db.DepartmentEnableAll(1, faculty, false);
        db.UnitEnableAll(1, faculty, all, false);
        db.CourseEnableAll(1, faculty, all, false);
        db.LessonEnableAll(1, faculty, all, false);
        // A unit manager is added before UserEnableAll to show that role stays enabled.
        db.User.Add(new User { CompanyId = 1, FacultyId = 1, RoleId = (int)Roles.UManager, UName = "umanager", UserName = "umanager", Name = "Unit", Surname = "Manager", Enable = true, UnitsAll = false, CUName = "t", UUName = "t" });
        db.SaveChanges();
        db.UserEnableAll(1, faculty, null, false);
        Assert.False(db.Faculty.Single().Enable || db.Department.Single().Enable || db.Unit.Single().Enable.Value || db.Course.Single().Enable.Value);
        // Lessons are not disabled but marked Ignored.
        Assert.All(db.Lesson, l => Assert.True(l.Ignored));
        // Teachers and students only: the admin and the unit manager stay on.
        Assert.Equal(["admin", "umanager"], db.User.Where(u => u.Enable == true).Select(u => u.UName).Order());
    }

    [Fact]
    public void Organisation_Clear_DeletesOnlyWhatNothingRefersTo()
    {
        using var scope = campus.Copy();
        var db = scope.Db();
        // One spare row per level, none referred to by anything. The spare department, unit,
        // course and users hang off the seeded rows.
        db.Faculty.Add(new Faculty { CompanyId = 1, FacultyName = "Spare", CUName = "t", UUName = "t" });
        db.Department.Add(new Department { CompanyId = 1, FacultyId = 1, DepartmentName = "Spare", CUName = "t", UUName = "t" });
        db.Unit.Add(new Unit { CompanyId = 1, FacultyId = 1, DepartmentId = 1, UnitName = "Spare", CModeId = 1, CTypeId = 1 });
        db.Course.Add(new Course { CompanyId = 1, FacultyId = 1, DepartmentId = 1, UnitId = 1, CalendarId = 1, TermId = 1, CModeId = 1, CTypeId = 1, CalTypeId = 1, Name = "Spare", CUName = "t", UUName = "t" });
        // The spare user (role 4) carries one UserRoles row and nothing else refers to it.
        db.User.Add(new User { CompanyId = 1, FacultyId = 1, UnitId = 1, RoleId = 4, UName = "spare", UserName = "spare", Name = "Spare", Surname = "User", Enable = true, UnitsAll = false, CUName = "t", UUName = "t", UserRoles = { new UserRoles { RoleId = 4 } } });
        db.User.Add(new User { CompanyId = 1, FacultyId = 1, UnitId = 1, RoleId = (int)Roles.UManager, UName = "umanager", UserName = "umanager", Name = "Unit", Surname = "Manager", Enable = true, UnitsAll = false, CUName = "t", UUName = "t" });
        db.SaveChanges();
        // The clears run from users and lessons up to faculties, so each level is cleared after
        // the rows that could refer to it.
        db.UserClear(1, null, null);
        int? all = null;
        db.LessonClear(1, all, all);
        db.CourseClear(1, all, all);
        db.UnitClear(1, all, all);
        db.DepartmentClear(1, all);
        db.FacultyClear(1);
        // Stats are rebuilt so FacultyStats and UnitStats reflect the clears.
        db.SyncStatsUpdate();
        // The seeded rows are in use (lesson 1 is matched to the group); lesson 2 is matched to nothing. The unused
        // student goes, the unit manager (not a teacher or student) stays.
        Assert.Equal((1, 1, 1, 1, 1, 4), (db.Faculty.Count(), db.Department.Count(), db.Unit.Count(), db.Course.Count(), db.Lesson.Single().LessonId, db.User.Count(u => u.UName != "umanager")));
        Assert.Single(db.User, u => u.UName == "umanager");
        // Faculty 1 counts one unit and unit 1 counts one course, so the spare unit and course are
        // gone from the stats as well.
        Assert.Equal((1, 1), (db.FacultyStats.Single().UnitCount, db.UnitStats.Single().CourseCount));
    }

    [Fact]
    public void Stats_SyncStatsUpdate_CountsTheSeededOrganisation_WithoutCanceledEnrollments()
    {
        using var scope = campus.Copy();
        var db = scope.Db();
        // Cancelling student2's enrollment leaves one live enrollment to count.
        db.Enrollment.Single(e => e.UserId == User(db, "student2")).Canceled = true;
        db.SaveChanges();
        db.SyncStatsUpdate();
        var f = db.FacultyStats.Single(t => t.FacultyId == 1);
        Assert.Equal((1, 1, 1, 1), (f.DepartmentCount, f.UnitCount, f.CourseCount, f.GroupCount));
        var u = db.UnitStats.Single(t => t.UnitId == 1);
        // Unit 1 counts two lessons while course 1 counts one. Each counts one enrollment after
        // the cancel.
        Assert.Equal((1, 1, 2, 1), (u.CourseCount, u.GroupCount, u.LessonCount, u.EnrollmentCount));
        var c = db.CourseStats.Single(t => t.CourseId == 1);
        Assert.Equal((1, 1, 1), (c.GroupCount, c.LessonCount, c.EnrollmentCount));
        var g = db.GroupStats.Single(t => t.GroupId == 1);
        // The group counts one enrollment, content, exam, assignment and virtual class, and holds
        // its teacher and schedule names as text.
        Assert.Equal((1, 1, 1, 1, 1, "Ayşe Eğitmen", "Pazartesi 10:00"), (g.EnrollmentCount, g.ContentCount, g.ExamCount, g.AssignmentCount, g.VClassCount, g.TeacherNames, g.ScheduleNames));
    }

    [Fact]
    public void Calendar_TermWeeksUpdate_AddsTheMissingWeeks_AndPointsTheTermAtTheCurrentWeek()
    {
        using var scope = campus.Copy();
        var db = scope.Db();
        // Untracked snapshot of the seeded weeks, to compare against after the rebuild.
        var seeded = db.TermWeek.AsNoTracking().OrderBy(w => w.WeekStart).ToList();
        // Deleting the weeks after 12 makes the procedure add them back.
        db.TermWeek.Where(w => w.WeekStart > 12).ExecuteDelete();
        db.TermWeeksUpdate();
        var weeks = db.TermWeek.AsNoTracking().OrderBy(w => w.WeekStart).ToList();
        // The rebuilt weeks match the seed in week numbers and dates.
        Assert.Equal(seeded.Select(w => (w.WeekStart, w.WeekEnd, w.DateStart, w.DateEnd)), weeks.Select(w => (w.WeekStart, w.WeekEnd, w.DateStart, w.DateEnd)));
        // WeekOfYear follows the ISO week of the week's start date, checked on the 13th week.
        Assert.Equal(ISOWeek.GetWeekOfYear(weeks[12].DateStart), weeks[12].WeekOfYear); // DATEPART(ISO_WEEK, …)
        // The term's WeekId points at the last week that has started by now.
        Assert.Equal(weeks.Last(w => w.DateStart <= DateTime.Now).WeekId, db.Term.Single().WeekId);
    }

    [Fact]
    public async Task VClass_ScheduleBatch_Providers_AndProviderLoad()
    {
        using var scope = campus.Copy();
        var db = scope.Db();
        db.VScheduleApply(1, null, null, null);
        // Applying the same schedule twice still leaves 14 classes, so the second run adds none.
        db.VScheduleApply(1, null, null, null);
        var made = db.VClass.Where(v => v.ScheduleId == 1).OrderBy(v => v.WeekStart).ToList();
        Assert.Equal(14, made.Count);
        // The first class gets the schedule's time, 90 minutes, group 1 and provider 1. The 14th
        // starts 91 days, or 13 weeks, later.
        Assert.Equal((new DateTime(2025, 9, 29, 10, 0, 0), 90, 1, 1), (made[0].StartDate, made[0].Duration, made[0].GroupId, made[0].ProviderId));
        Assert.Equal(new DateTime(2025, 12, 29, 10, 0, 0), made[13].StartDate);

        // A second provider, taken by the schedule: only its coming classes move to it.
        db.VClassProvider.Add(new VClassProvider { Name = "Second", PKey = "Bbb", Enable = true, Order = 2 });
        db.VClassSchedule.Single().ProviderId = 2;
        // Next lies a week ahead, so it is a coming class still on provider 1.
        db.VClass.Add(new VClass { CourseId = 1, GroupId = 1, ScheduleId = 1, ProviderId = 1, Name = "Next", StartDate = DateTime.Now.AddDays(7), Duration = 90, WeekStart = 15, WeekEnd = 15 });
        db.SaveChanges();
        db.VScheduleProviders(1);
        // Both providers remain: the 14 scheduled classes stay on 1 and only Next moves to 2.
        Assert.Equal([1, 2], db.VClass.AsNoTracking().Where(v => v.ScheduleId == 1).Select(v => v.ProviderId).Distinct().Order());
        Assert.Equal(2, db.VClass.AsNoTracking().Single(v => v.Name == "Next").ProviderId);

        // The least loaded enabled provider: the second one while the first holds week 1's classes, else the first by order.
        Assert.Equal(2, await db.VClassProviderLoad2Async(new DateTime(2025, 9, 29, 10, 30, 0), 60));
        Assert.Equal(1, await db.VClassProviderLoad2Async(new DateTime(2025, 9, 30, 10, 0, 0), 60));
    }

    /// <summary>Enrolls the exam's students and opens their sessions, as 016's ExamEnrollmentsBatch and ExamSessionsBatch2 do.</summary>
    private static List<ExamSessionsBatchResult> OpenSessions(TDb db)
    {
        db.ExamEnrollmentsBatch(1);
        // Returns the sessions opened or handed back. 500 is passed as given.
        return db.ExamSessionsBatch2(1, 500);
    }

    /// <summary>Gives the session one answer (live or archived) per item, each on its own question of the exam.</summary>
    private static void Answer(TDb db, ExamSession s, bool archived, params (bool Right, bool Answered, decimal Score, bool Canceled)[] items)
    {
        // A question type is added the first time, because every question below uses TypeId 1.
        if (!db.QuestionType.Any())
            db.QuestionType.Add(new QuestionType { TypeId = 1, Enable = true });
        foreach (var (right, answered, score, canceled) in items)
        {
            var q = new Question { CompanyId = 1, CourseId = 1, TermId = 1, UserId = s.UserId, TypeId = 1, Body = "", Answer = "a", AnswerLabels = "", CUName = "t", UUName = "t" };
            var eq = new EQuestion { CompanyId = 1, CourseId = 1, TermId = 1, ExamId = s.ExamId, Question = q, Score = score, UUName = "t" };
            db.EQuestion.Add(eq);
            // Saving here gives the question and its EQuestion their generated ids before the
            // answer refers to them.
            db.SaveChanges();
            // When answered is false, date and text stay null. Otherwise right picks a, the
            // question's answer, and wrong picks b.
            var a = new QuestionAnswer { CompanyId = 1, CourseId = 1, ExamId = s.ExamId, UserId = s.UserId, EnrollmentId = s.EnrollmentId, SessionId = s.SessionId, QuestionId = q.QuestionId, EQuesionId = eq.EQuesionId,
                AnswerDate = answered ? DateTime.Now : null, AnswerText = answered ? (right ? "a" : "b") : null, Score = score, IsRight = right, Canceled = canceled, CancelMessage = "", CDate = DateTime.Now };
            if (!archived)
                db.QuestionAnswer.Add(a);
            else
            {
                // The archive row takes the EQuestion id as its AnswerId, which is unique per
                // item.
                var copy = new QuestionAnswerArchive { AnswerId = eq.EQuesionId };
                // Copies each value-type or string property of the same name from the live answer.
                // A property QuestionAnswer lacks, or one that is null there, keeps the archive's
                // own value.
                foreach (var p in typeof(QuestionAnswerArchive).GetProperties().Where(p => p.Name != "AnswerId" && (p.PropertyType.IsValueType || p.PropertyType == typeof(string))))
                    p.SetValue(copy, typeof(QuestionAnswer).GetProperty(p.Name)?.GetValue(a) ?? p.GetValue(copy));
                db.QuestionAnswerArchive.Add(copy);
            }
        }
        db.SaveChanges();
    }

    /// <summary>
    /// Right for 10, wrong worth 5, unanswered worth 5, and a canceled right worth 10.
    /// </summary>
    private static readonly (bool, bool, decimal, bool)[] Answers = [(true, true, 10, false), (false, true, 5, false), (false, false, 5, false), (true, true, 10, true)];

    [Fact]
    public void Exam_EnrollmentsBatch_AndSessionsBatch()
    {
        using var scope = campus.Copy();
        var db = scope.Db();
        db.ExamEnrollmentsBatch(1);
        // Both seeded students are enrolled with Status 0 and Assigned.
        Assert.Equal(2, db.ExamEnrollment.Count(e => e.ExamId == 1 && e.Status == 0 && e.Assigned));
        // A course enrollment canceled after the exam enrollment gets no session (the EF twin ExamSessionsBatch, 042.ExamQueryExtension.cs:134).
        db.Enrollment.Single(e => e.UserId == User(db, "student2")).Canceled = true;
        db.SaveChanges();
        var opened = OpenSessions(db);
        var start = new DateTime(2025, 11, 17, 10, 0, 0);
        // Only student1 gets a session, starting at the exam's start.
        Assert.Equal([(User(db, "student1"), start)], opened.Select(r => (r.UserId, r.DateStart.Value)));
        Assert.Equal(opened.Select(r => r.SessionId), OpenSessions(db).Select(r => r.SessionId)); // no answers yet: handed back, not opened again
        var s = db.ExamSession.AsNoTracking().Single();
        // The session has Status 0 and a 60-minute duration, so it ends at start plus 60 minutes.
        Assert.Equal(((byte)0, start.AddMinutes(60), 60), (s.Status, s.SEndDate, s.SDuration));
        var e = db.ExamEnrollment.AsNoTracking().Single(x => x.EnrollmentId == s.EnrollmentId);
        // The enrollment points at the session, with one attempt whose first and last times both
        // equal the start.
        Assert.Equal((s.SessionId, 1, start, start), (e.SessionId, e.AttCount, e.AttFirst, e.AttLast)); // 042.ExamQueryExtension.cs:165-172
    }

    [Fact]
    public void Exam_SessionEnd_EndsTheSession_AndCompletesTheExam()
    {
        using var scope = campus.Copy();
        var db = scope.Db();
        OpenSessions(db);
        var s = db.ExamSession.AsNoTracking().First();
        // The student ends a started session (Status 2) with live scoring, as ExamController.ESession does (055 ExamController.cs:310).
        db.ExamSession.Where(x => x.SessionId == s.SessionId).ExecuteUpdate(x => x.SetProperty(p => p.Status, (byte)2));
        // Ends the session with the same argument list the app passes. Exec sends each argument as
        // a parameter.
        Exec(db, "EXEC [Exam].[ExamSessionEnd] {0},{1},{2},{3},{4},{5},{6}", 1, s.EnrollmentId, s.SessionId, true, (byte)1, true, 2); // 055 ExamQuery.cs:225
        s = db.ExamSession.AsNoTracking().Single(x => x.SessionId == s.SessionId);
        // EndDate is set and EndType is 1.
        Assert.Equal((true, (byte)1), (s.EndDate.HasValue, s.EndType));
        // Ended: Details resumes only sessions below Status 3 (055 ExamController.cs:77), and the exam is completed (EnrollStatus.Completed).
        Assert.Equal((3, 3), (s.Status, db.ExamEnrollment.AsNoTracking().Single(x => x.EnrollmentId == s.EnrollmentId).Status));
    }

    [Fact]
    public void Exam_Score_ScoreArchive_SessionChanged_AndClears()
    {
        using var scope = campus.Copy();
        var db = scope.Db();
        OpenSessions(db);
        var sessions = db.ExamSession.AsNoTracking().OrderBy(s => s.SessionId).ToList();
        // Session 0 gets live answers and is scored by ExamSessionScore. Session 1 gets archived
        // answers and is scored by ExamSessionScoreArchive.
        Answer(db, sessions[0], false, Answers);
        Answer(db, sessions[1], true, Answers);
        db.ExamSessionScore(1, sessions[0].EnrollmentId, sessions[0].SessionId);
        db.ExamSessionScoreArchive(1, sessions[1].EnrollmentId, sessions[1].SessionId);
        // Canceled answers count for nothing: three answers, one right (10), one wrong, one empty.
        Assert.All(db.ExamSession.AsNoTracking(), s => Assert.Equal((3, 1, 1, 1, 10m, true), (s.QCount, s.RCount, s.WCount, s.NCount, s.Score, s.Scored)));
        // Three answers are marked Scored in each store. The canceled one is not.
        Assert.Equal((3, 3), (db.QuestionAnswer.Count(a => a.Scored), db.QuestionAnswerArchive.Count(a => a.Scored)));
        // Each answer keeps the points it earned: the right one its 10, the wrong and the empty none (the review's "Puan: Score / QScore").
        Assert.Equal([10m, 0m, 0m], db.QuestionAnswer.AsNoTracking().Where(a => !a.Canceled).OrderBy(a => a.AnswerId).Select(a => a.Score.Value).ToList());

        // A deleted session no longer counts as an attempt.
        db.ExamSession.Where(s => s.SessionId == sessions[0].SessionId).ExecuteUpdate(s => s.SetProperty(p => p.Deleted, true));
        // Recounts the attempts of the enrollment whose session was just marked deleted.
        db.ExamSessionChanged(1, sessions[0].EnrollmentId);
        var e = db.ExamEnrollment.AsNoTracking().Single(x => x.EnrollmentId == sessions[0].EnrollmentId);
        // No attempts remain: AttCount is 0, with no current session and no first attempt.
        Assert.Equal((0, null, null), (e.AttCount, e.SessionId, e.AttFirst));

        // With false, every session is marked deleted and each enrollment's attempts are reset.
        db.ExamSessionsClear(1, false);
        Assert.All(db.ExamSession.AsNoTracking(), s => Assert.True(s.Deleted));
        Assert.All(db.ExamEnrollment.AsNoTracking(), x => Assert.Equal((0, null), (x.AttCount, x.SessionId)));
        // With true, the sessions and their answers are removed from both stores.
        // ExamEnrollmentsClear then removes the enrollments.
        db.ExamSessionsClear(1, true);
        db.ExamEnrollmentsClear(1);
        Assert.Equal((0, 0, 0, 0), (db.ExamSession.Count(), db.QuestionAnswer.Count(), db.QuestionAnswerArchive.Count(), db.ExamEnrollment.Count()));
    }
}
