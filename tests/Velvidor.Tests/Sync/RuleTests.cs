/*
 * Checks the rules a sync run relies on, using the shared SyncHost fixture. The compare test
 * builds one SCourse in memory and runs the hub's CourseCompare without any client. It then checks
 * which students CourseCompare files as added, changed, canceled, returned or duplicated, and the
 * counts it keeps for each. The store tests start a run from the host and resolve ISyncStore
 * inside a scope. They write through the store or the database, then read the results back through
 * a separate run.Db() context.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Velvidor.Campus;
using Velvidor.Campus.Sync;
using Velvidor.Campus.Sync.Models;
using Velvidor.Data;

namespace Velvidor.Tests.Sync;

/// <summary>The rules a sync run rests on: how the hub compares the university's students with the enrollments, the login template of new users, and the store's unit lists.</summary>
public class RuleTests : IClassFixture<SyncHost>
{
    private readonly SyncHost host;

    public RuleTests(SyncHost host) => this.host = host;

    /// <summary>The hub's compare with its progress reports left out (they need a connected client).</summary>
    private sealed class Comparing() : GaldarelHub(null, NullLogger<GaldarelHub>.Instance)
    {
        public override void CourseUpdate(string step, SCourse course) { }
    }

    [Fact]
    public void The_compare_adds_moves_cancels_returns_and_counts_duplicates_by_user_name()
    {
        // Every enrollment starts in group 1, so any other group a student is listed under counts
        // as a move.
        static SEnrollment Enrolled(string uname, bool canceled = false, string email = null) => new() { UName = uname, GroupId = 1, Canceled = canceled, Email = email, EnrollmentId = uname.Length };
        static SStudent Listed(string uname, int? group, string email = null) => new() { UName = uname, GroupId = group, Email = email };
        // As the asserts expect: ali moves from group 1 to 2; can is canceled but listed, so
        // returns; ece is listed with no group, so is canceled; efe's empty email changes nothing;
        // oya's new email marks a change; nur is unenrolled and listed twice; lost is unenrolled
        // with no group and lands in no list.
        var course = new SCourse
        {
            SyncId = 1, CourseId = 1,
            Enrollments = new() { Enrolled("ali"), Enrolled("can", canceled: true), Enrolled("ece"), Enrolled("efe", email: "efe@university.example"), Enrolled("oya", email: "oya@university.example") },
            Students = new() { Listed("ali", 2), Listed("can", 1), Listed("ece", null), Listed("efe", 1, ""), Listed("oya", 1, "oya@mail.example"), Listed("nur", 1), Listed("nur", 1), Listed("lost", null) },
        };

        new Comparing().CourseCompare(course);

        Assert.Equal(new[] { "nur", "nur" }, course.Added.Select(s => s.UName));
        Assert.Equal(new[] { "ali:2", "oya:1" }, course.Changed.Select(e => $"{e.UName}:{e.ChangedGroupId}"));
        Assert.Equal("oya@mail.example", course.Changed[1].ChangedEmail);
        Assert.Equal(new[] { "ece" }, course.Canceled.Select(e => e.UName));
        Assert.Equal(new[] { "can" }, course.Returned.Select(e => e.UName));
        // The duplicate list holds each repeated user name once, while Added keeps both nur rows.
        Assert.Equal(new[] { "nur" }, course.DublicatedStudents);
        Assert.Equal((2, 2, 1, 1, 1), (course.StudentAdded, course.StudentChanged, course.StudentCanceled, course.StudentReturned, course.StudentDublicated));
    }

    [Fact]
    public void New_students_sign_in_with_the_callers_login_template_unless_their_user_name_is_an_address()
    {
        using var run = host.Start(3);
        using (var scope = run.Scope())
        {
            var store = scope.ServiceProvider.GetRequiredService<ISyncStore>();
            // Load comes before StudentFindAdd because it supplies the login template the new
            // users are named with.
            store.Load(new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", UserId = 1, UserName = "admin", LoginTemplate = "@university.example" });
            // The padded user name is stored trimmed, which is why the lookup below finds "s10".
            store.StudentFindAdd(new SStudent { UName = " s10 ", Name = "Sena", Surname = "On", Gender = 2 });
            store.StudentFindAdd(new SStudent { UName = "s11@mail.example", Email = "s11@home.example", Name = "Sami", Surname = "Onbir", Gender = 1 });
        }

        using var db = run.Db();
        var plain = db.User.Single(u => u.UName == "s10");
        // A plain user name gets the template appended, and that result fills the user name and
        // both email fields.
        Assert.Equal(("s10@university.example", "s10@university.example", "s10@university.example"), (plain.UserName, plain.Email, plain.Email2));
        var address = db.User.Single(u => u.UName == "s11@mail.example");
        // A user name that already holds an @ is kept as is, and the supplied Email goes to
        // Email2.
        Assert.Equal(("s11@mail.example", "s11@mail.example", "s11@home.example"), (address.UserName, address.Email, address.Email2));
        Assert.Equal(4, db.UserRoles.Single(r => r.UserId == address.Id).RoleId);
    }

    [Fact]
    public void The_stores_unit_lists_keep_to_the_asked_unit()
    {
        using var run = host.Start(3);
        using (var db = run.Db())
        {
            // A second enabled unit under the same company, faculty and department makes the
            // unfiltered list return two rows, so the filtered calls must narrow it to unit 1.
            db.Unit.Add(new Unit { CompanyId = 1, FacultyId = 1, DepartmentId = 1, UnitName = "Spare", CModeId = 1, CTypeId = 1, Enable = true });
            db.SaveChanges();
        }
        // The scope is opened after SaveChanges, so the store reads the added unit.
        using var scope = run.Scope();
        var store = scope.ServiceProvider.GetRequiredService<ISyncStore>();

        Assert.Equal(2, store.UnitList(1, null, null).Count());
        Assert.Equal(1, store.UnitList(1, null, 1).Single().UnitId);
        Assert.Equal(1, store.UnitList(1, 1).Single().UnitId);
    }
}
