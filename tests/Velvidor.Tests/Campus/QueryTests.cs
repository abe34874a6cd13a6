/*
 * Runs each Query extension once against the campus database, building IUserFilter values for
 * named seeded users. Readers use campus.Scope. The one test that changes rows uses campus.Copy,
 * so the other tests still see the seeded data.
 */
using Velvidor.Data;

namespace Velvidor.Tests.Campus;

/// <summary>
/// One read of each 016 *Query class against the seeded campus database, through the role rules
/// (IUserFilter: roles 1, 2, 5 managers, 3 teacher, others student) or the lookups the pages use.
/// </summary>
[Collection(nameof(CampusCollection))]
public class QueryTests(CampusDb campus)
{
    /// <summary>
    /// UnitsAll defaults to false; only the unit listing sets it.
    /// </summary>
    private record Filter(int? CompanyId, int? UserId, int RoleId, bool UnitsAll = false) : IUserFilter;

    /// <summary>
    /// Company 1 is fixed, the user Id comes from the seeded row with that name, and the caller
    /// gives the role.
    /// </summary>
    private static Filter As(TDb db, string user, int role) => new(1, db.User.Single(u => u.UName == user).Id, role);

    /// <summary>
    /// Role 4 falls under the student rule.
    /// </summary>
    private static Filter Student(TDb db) => As(db, "student1", 4);

    private static Filter Teacher(TDb db) => As(db, "teacher", 3);

    [Fact]
    public void Learning_Student_SeesTheExamAssignmentContentAndLiveClassOfTheGroup()
    {
        using var scope = campus.Scope();
        var db = scope.Db();
        Assert.Equal("Ara Sınav", db.Exam.UserFilter(Student(db)).Single().Name);
        Assert.Equal(1, db.AssignmentFind(Student(db), 1).Single().AssignmentId);
        Assert.Equal("1. Hafta: Giriş", db.Content.UserFilter(Student(db)).Single().Name);
        Assert.Equal("1. Hafta Canlı Ders", db.VClass.UserFilter(Student(db)).Single().Name);
        Assert.Equal("Pazartesi 10:00", db.VClassSchedule.UserFilter(Student(db)).Single().Title);
        // Another user of the company, not enrolled, sees none of them.
        var admin = As(db, "admin", 4);
        Assert.Empty(db.Exam.UserFilter(admin));
        Assert.Empty(db.VClass.UserFilter(admin));
    }

    [Fact]
    public void Learning_Student_DoesNotSeeTheScheduleOfAnotherGroup()
    {
        // Uses a copy because this test adds a group and moves a schedule.
        using var scope = campus.Copy();
        var db = scope.Db();
        var a = db.Group.Single();
        // Takes group A's course, term, company, unit and status, so only the group itself
        // differs.
        var b = new Group { CourseId = a.CourseId, TermId = a.TermId, CompanyId = a.CompanyId, UnitId = a.UnitId, Name = "B", Status = a.Status, Enable = true, UniqueKey = Guid.NewGuid(), CUName = "t", UUName = "t" };
        db.Group.Add(b);
        db.SaveChanges();
        // The seeded data has a single schedule; moving it to B leaves the student of A with
        // nothing.
        db.VClassSchedule.Single().GroupId = b.GroupId;
        db.SaveChanges();
        Assert.Empty(db.VClassSchedule.UserFilter(Student(db)));
    }

    [Fact]
    public void Courses_TeacherAndStudent_SeeTheirCourseGroupAndEnrollments()
    {
        using var scope = campus.Scope();
        var db = scope.Db();
        Assert.Equal("BM101", db.Course.UserFilter(Student(db)).Single().Code);
        Assert.Equal("A", db.Group.UserFilter(Teacher(db)).ToCore().Single().Name);
        // Group A has two enrollments visible to its teacher.
        Assert.Equal(2, db.Enrollment.UserFilter(Teacher(db)).Count());
        Assert.Equal("teacher", db.GroupTeacher.UserFilter(Student(db)).Select(t => t.User.UName).Single());
    }

    [Fact]
    public void Organisation_ListsFacultyDepartmentUnitAndLesson()
    {
        using var scope = campus.Scope();
        var db = scope.Db();
        var faculty = db.Faculty.UserFilter(Student(db)).Single();
        Assert.Equal("Mühendislik Fakültesi", faculty.FacultyName);
        Assert.Equal("Bilgisayar Mühendisliği", db.Department.UserFilter(Teacher(db)).Single().DepartmentName);
        // Role 1 with no user and UnitsAll set lists the units of company 1 under the student's
        // faculty.
        Assert.Equal("BM-L", db.Unit.UserFilter(new Filter(1, null, 1, UnitsAll: true)).ToCore(1, faculty.FacultyId).Single().UnitCode);
        var lesson = db.Lesson.Single(l => l.LessonCode == "BM201");
        // LessonFind looks up by company 1 and the lesson's id.
        Assert.Equal("Veri Yapıları", db.LessonFind(1, lesson.LessonId).Single().LessonName);
    }

    [Fact]
    public void Calendar_ListsTheActiveCalendarAndItsTerm()
    {
        using var scope = campus.Scope();
        var db = scope.Db();
        var calendar = db.Calendar.ToCore(1).Single();
        Assert.Equal("2025-2026 [14 Hafta]", calendar.Name);
        Assert.Equal("Güz 2025", db.Term.ToCore(1, calendar.CalendarId).Single().Name);
        Assert.Single(db.Term.ToSelectList(1, calendar.CalendarId));
    }
}
