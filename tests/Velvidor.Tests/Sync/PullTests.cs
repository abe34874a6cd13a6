/*
 * Each test starts a run for one provider number and gives the seed faculty and unit the keys the
 * stub knows. It resolves the scoped ISyncClient for that provider and loads it for company 1. It
 * then calls one list method, which fills the IR object passed in; Items, Loaded and messages are
 * checked against what stubs/sis serves. One test instead drives the examples' SyncCampus on a
 * copy of the campus database.
 */
extern alias examples;
using examples::Velvidor.Examples.Sync;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Campus;
using Velvidor.Campus.Sync;
using Velvidor.Data;
using Velvidor.Tests.Campus;

namespace Velvidor.Tests.Sync;

/// <summary>
/// The list pulls of each university-system client, as the tenant's Sync/Provider picks it in the program, against
/// stubs/sis. The seed's faculty carries the university's key 10 and its unit the program key 12 for these.
/// </summary>
public class PullTests : IClassFixture<SyncHost>
{
    private readonly SyncHost host;

    public PullTests(SyncHost host) => this.host = host;

    [Fact]
    public async Task Galdarel_lists_faculties_without_the_unknown_one_and_answers_organisations_as_unsupported()
    {
        using var run = Prepared(1);
        using var scope = run.Scope();
        var client = Client(scope);
        var faculties = new FacultyIR();
        // The pull methods fill the object they are given rather than returning lists.
        await client.FacultyAsync(faculties);
        var organisations = new OrgIR();
        await client.OrganizationAsync(organisations);

        // Only the faculty with key 10 remains; the stub's unknown one is dropped.
        Assert.Equal(("10", "MÜHENDİSLİK FAKÜLTESİ"), (faculties.Items.Single().ImportKey, faculties.Items.Single().FacultyName));
        // An unsupported call reports Loaded false with a message instead of throwing.
        Assert.Equal((false, "İşlev desteklenmiyor"), (organisations.Loaded, organisations.ImportMessage));
    }

    [Fact]
    public async Task Galdarel_pulls_example_lists_the_units_of_the_seed_department_by_its_faculty_key()
    {
        // The copy is disposed at the end, so the example's writes never reach the shared campus
        // database.
        using var copy = host.Campus.Copy();
        using var campus = new SyncCampus(copy.Db().Database.GetConnectionString());
        // The provider is chosen by name here rather than by number.
        campus.Tenant(host.Sis.Url, host.Mongo.ConnectionString, SyncCampus.Provider("galdarel"));
        var units = new UnitIR();
        await campus.Client().UnitAsync(units);

        // Key and name are joined so that one assertion checks both.
        Assert.Equal("12 BİLGİSAYAR MÜHENDİSLİĞİ", $"{units.Items.Single().ImportKey} {units.Items.Single().UnitName}");
    }

    [Fact]
    public async Task Zenronia_lists_the_departments_of_a_faculty_from_its_unit_tree()
    {
        using var run = Prepared(3);
        using var scope = run.Scope();
        var departments = new DepartmentIR();
        await Client(scope).DepartmentAsync(departments);

        Assert.True(departments.Loaded);
        // Assert.Equal compares sequences in order, so the stub's order matters too.
        Assert.Equal(new[] { "11:Bilgisayar Mühendisliği Bölümü", "10:Mühendislik Fakültesi - Ortak" }, departments.Items.Select(d => $"{d.ImportKey}:{d.DepartmentName}"));
    }

    [Fact]
    public async Task Welnevik_signs_in_with_its_password_grant_and_lists_the_lessons_of_a_unit()
    {
        using var run = Prepared(7);
        using var scope = run.Scope();
        var lessons = new LessonIR();
        // The client signs in with the stored password before it lists the lessons.
        await Client(scope).LessonAsync(lessons);

        Assert.True(lessons.Loaded);
        Assert.Equal(new[] { "501:BM101:A", "502:BM101:B" }, lessons.Items.Select(l => $"{l.LessonKey}:{l.CourseKey}:{l.Branch}"));
        // Every lesson carries unit 1, year 2025 and term 1.
        Assert.All(lessons.Items, l => Assert.Equal((1, 2025, 1), (l.UnitId, l.Year, l.Term)));
    }

    [Fact]
    public async Task Welnevik_reports_a_refused_sign_in_instead_of_an_empty_lesson_list()
    {
        using var run = Prepared(7);
        using (var db = run.Db())
        {
            // With the stored password wrong, the token request fails with the OAuth error
            // invalid_grant.
            db.CompanySetting.Single(s => s.GroupKey == "Welnevik" && s.SettingKey == "Password").SettingValue = "wrong-password";
            db.SaveChanges();
        }
        using var scope = run.Scope();
        var lessons = new LessonIR();
        await Client(scope).LessonAsync(lessons);

        // Loaded false tells a refused sign-in apart from a unit with no lessons.
        Assert.False(lessons.Loaded);
        Assert.Contains("invalid_grant", lessons.Message);
    }

    [Fact]
    public async Task Pritavik_lists_the_students_of_a_lesson_group_over_SOAP()
    {
        using var run = Prepared(6);
        using (var db = run.Db())
        {
            // The seed's lesson key is replaced by the key the SOAP stub serves.
            db.Lesson.Single(l => l.ImportKey == "BM101-A").ImportKey = "1001";
            db.SaveChanges();
        }
        using var scope = run.Scope();
        // Lesson key, id, year and term are the inputs; Items is filled by the call.
        var students = new EnrollmentImport { LessonKey = "1001", LessonId = 1, Year = 2025, Term = 1 };
        await Client(scope).EnrollmentAsync(students);

        // Only the group A students, in the stub's order.
        Assert.Equal(new[] { "2025002:Zeynep:A", "2025004:Ece:A" }, students.Items.Select(s => $"{s.UName}:{s.Name}:{s.Branch}"));
    }

    /// <summary>
    /// Unlike the import tests, the faculty and unit codes are set to their keys too.
    /// </summary>
    private SyncRun Prepared(int provider)
    {
        var run = host.Start(provider);
        using var db = run.Db();
        var faculty = db.Faculty.Single(f => f.FacultyId == 1);
        (faculty.SyncMode, faculty.ImportKey, faculty.FacultyCode) = (2, "10", "10");
        var unit = db.Unit.Single(u => u.UnitId == 1);
        (unit.SyncMode, unit.ImportKey, unit.UnitCode) = (2, "12", "12");
        db.Calendar.Single(c => c.CalendarId == 1).ActiveTermId = 1;
        db.SaveChanges();
        return run;
    }

    private static ISyncClient Client(IServiceScope scope)
    {
        var client = scope.ServiceProvider.GetRequiredService<ISyncClient>();
        // No LoginTemplate is given, since these pulls create no users.
        client.Load(new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", UserId = 1, UserName = "admin" });
        return client;
    }
}
