/*
 * Checks the views TDbInit creates for the seeded student, and that running TDbInit again adds no
 * rows.
 */
using Microsoft.EntityFrameworkCore;
using Velvidor.Data;
using Velvidor.Data.Seed;

namespace Velvidor.Tests.Campus;

/// <summary>TDb's model and the product's initialiser (TDbInit) on the SQL Server stand-in.</summary>
[Collection(nameof(CampusCollection))]
public class TDbInitTests(CampusDb campus)
{
    /// <summary>
    /// An anonymous type's ToString writes each property with its value, so two snapshots can be
    /// compared as strings.
    /// </summary>
    private static object Counts(TDb db) => new
    {
        Companies = db.Company.Count(), Hosts = db.Host.Count(), Roles = db.Role.Count(), FileTypes = db.FileType.Count(),
        Users = db.User.Count(), Enrollments = db.Enrollment.Count(), Teachers = db.GroupTeacher.Count(), Weeks = db.TermWeek.Count(),
        Lessons = db.Lesson.Count(), Groups = db.Group.Count(), Providers = db.VClassProvider.Count(),
        Views = new[] { db.ExamEnroll.Count(), db.ContentEnroll.Count(), db.AssignmentEnroll.Count(), db.VClassEnroll.Count() },
    };

    [Fact]
    public void Initialize_CreatesTheViewsThatReachTheSeededStudent()
    {
        using var scope = campus.Scope();
        var db = scope.Db();
        // Each view reaches the seeded student through the group (exam, assignment, live class) or its link (content).
        var student = db.User.Single(u => u.UName == "student1").Id;
        // Each of these views has one row for the student with no EnrollmentId, pointing at exam,
        // content and assignment 1.
        Assert.Equal(1, db.ExamEnroll.Single(e => e.UserId == student && e.EnrollmentId == null).ExamId);
        Assert.Equal(1, db.ContentEnroll.Single(e => e.UserId == student && e.EnrollmentId == null).ContentId);
        Assert.Equal(1, db.AssignmentEnroll.Single(e => e.UserId == student && e.EnrollmentId == null).AssignmentId);
        // The live class view gives the provider key of the student's class.
        Assert.Equal("Bbb", db.VClassEnroll.Single(e => e.UserId == student).PKey);
    }

    [Fact]
    public void Initialize_Twice_AddsNothing()
    {
        // Uses a copy because a second Initialize may write, and that must not reach the shared
        // file.
        using var scope = campus.Copy();
        var before = Counts(scope.Db()).ToString();
        // The copied file is already initialised, so this is the second run.
        TDbInit.Initialize(scope.ServiceProvider);
        Assert.Equal(before, Counts(scope.Db()).ToString());
    }
}
