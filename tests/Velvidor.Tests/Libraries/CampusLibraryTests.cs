/*
 * Runs the campus example's service calls against a host of its own and checks both the lines they
 * return and what they leave in the databases. CampusExampleHost copies examples.json into a new
 * temp folder, pointing both connection strings, the files path and the key path inside that
 * folder, and then builds a web host there with CampusStartup. Every test in CampusLibraryTests
 * gets the same host through the class fixture, so rows one test adds stay visible to the others.
 * Run opens a scope through CampusExample.Scope for each job, and Dispose stops the host and
 * deletes the folder.
 */
extern alias examples;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Data;
using Velvidor.Live;
using Velvidor.Live.ViewModels;
using CampusExample = examples::Velvidor.Examples.Campus.CampusExample;
using CampusStartup = examples::Velvidor.Examples.Campus.CampusStartup;

namespace Velvidor.Tests.Libraries;

/// <summary>The campus example's start (015 AppStartup) on a TDb file and storage folder of its own.</summary>
public sealed class CampusExampleHost : IDisposable
{
    /// <summary>
    /// The initializer runs before the constructor body, so the folder already exists when the
    /// constructor writes settings and paths into it.
    /// </summary>
    public string Folder { get; } = Directory.CreateTempSubdirectory("velvidor-campus-").FullName;
    public IWebHost Host { get; }

    public CampusExampleHost()
    {
        // Only the entries that name files are rewritten: both databases, uploads and
        // data-protection keys land under Folder, and every other setting stays as shipped. If a
        // ConnectionStrings or App section is missing, the indexer returns null and the next index
        // throws.
        var settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "examples.json")));
        settings["ConnectionStrings"]["TDb"] = "Data Source=" + Path.Combine(Folder, "campus.db");
        settings["ConnectionStrings"]["TLive"] = "Data Source=" + Path.Combine(Folder, "live.db");
        settings["App"]["FilesPath"] = Path.Combine(Folder, "files");
        settings["App"]["DataProtectionPath"] = Path.Combine(Folder, "keys");
        File.WriteAllText(Path.Combine(Folder, "examples.json"), settings.ToJsonString());
        // The content root is the folder that now holds the rewritten examples.json. Build does
        // not start a server, so the tests reach the app only through Host.Services.
        Host = WebHost.CreateDefaultBuilder([$"--contentRoot={Folder}"]).UseStartup<CampusStartup>().Build();
    }

    /// <summary>
    /// Each call gets a new scope, so scoped services such as TDb are not shared between calls. A
    /// job must not return scoped objects, because the scope is disposed as soon as the job
    /// returns.
    /// </summary>
    public T Run<T>(Func<IServiceProvider, T> job)
    {
        using var scope = CampusExample.Scope(Host.Services);
        return job(scope.ServiceProvider);
    }

    /// <summary>
    /// The host is disposed first so its services let go of the database and key files before the
    /// recursive delete removes the folder.
    /// </summary>
    public void Dispose()
    {
        Host.Dispose();
        Directory.Delete(Folder, true);
    }
}

public class CampusLibraryTests(CampusExampleHost campus) : IClassFixture<CampusExampleHost>
{
    [Fact]
    public void Campus_services_enrol_cancel_return_and_keep_a_group_with_students()
    {
        // CampusServices reports each step as its success flag and message. The one False line is
        // expected: it is the group delete refused while students are enrolled, as the test name
        // says.
        var lines = campus.Run(CampusExample.CampusServices);
        Assert.Equal(["True Şube eklendi", "True Öğrenci kaydı eklendi", "True Öğrenci kaydı iptal edildi !", "True Öğrenci kaydı  geri alındı!",
            "True Eğitmen kaydı eklendi", "True Eğitmen koordinatör kaydı güncellendi !", "True Eğitmen kaydı silindi !",
            "False Şubeye kayıtlı öğrenci olduğu için Şube silinemedi !", "True Şube eklendi", "True Şube silindi !"], lines);
        campus.Run(services =>
        {
            var db = services.GetRequiredService<TDb>();
            // Single needs exactly one enrolment of user 4 in a group named "Şube …" that does not
            // end in "-empty". Canceled being false shows that the cancel was undone by the return
            // step.
            var enrollment = db.Enrollment.Single(e => e.UserId == 4 && e.Group.Name.StartsWith("Şube ") && !e.Group.Name.EndsWith("-empty"));
            Assert.False(enrollment.Canceled);
            // The teacher made coordinator and removed is the one added: the seed's group-1 coordinator stays.
            Assert.False(db.GroupTeacher.Any(t => t.GroupId == enrollment.GroupId));
            Assert.True(db.GroupTeacher.Single(t => t.GroupId == 1).Coordinator);
            return 0;
        });
    }

    [Fact]
    public void Session_audit_table_runs_through_AddLive_and_shows_the_archived_sessions_with_their_audit()
    {
        // A fixed start keeps these rows independent of the clock when the tests run.
        var start = new DateTime(2025, 10, 6, 10, 0, 0);
        campus.Run(services =>
        {
            var db = services.GetRequiredService<TDb>();
            // Adds two meetings, 901 with status 9 and 902 with status 4. Only 901 gets a
            // SessionAudit row below, and the assertions expect 901 alone.
            foreach (var (mid, status) in new[] { (901, 9), (902, 4) })
            {
                var v = new VClass { CourseId = 1, GroupId = 1, TermId = 1, ProviderId = 1, Name = "Denetim " + mid, StartDate = start, Duration = 90, WeekStart = 2, WeekEnd = 2, Publish = 1, Status = 3 };
                db.VClass.Add(v);
                // Saving here lets the database assign v.VClassId before BbbMeeting and
                // SessionStats use it as their link.
                db.SaveChanges();
                db.BbbMeeting.Add(new BbbMeeting { CompanyId = 1, ProviderId = 1, VClassId = v.VClassId, VClassKey = Guid.NewGuid(), MeetingId = "audit-" + mid, MId = mid, Status = status, CDate = start });
                db.SessionStats.Add(new SessionStats { SessionId = mid, MeetingId = v.VClassId, CompanyId = 1, ViewerCount = 12 });
                db.SaveChanges();
            }
            db.SessionAudit.Add(new SessionAudit { SessionId = 901, CompanyId = 1, Audit = true, Confirm = 1, CDate = start, CUName = "admin", UDate = start, UUName = "admin" });
            db.SaveChanges();
            return 0;
        });

        Assert.Equal("1 sessions to audit, 1 shown", campus.Run(CampusExample.SessionAudit));
        // Single fails unless exactly one row comes back. FacultyName and GroupName are set
        // nowhere in this test, so they are expected from seed data; ViewerCount 12 and UUName
        // "admin" come from the rows added above.
        var row = campus.Run(s => s.GetRequiredService<ILiveService>().AuditTable(new AuditIndex(), new UserFilter { CompanyId = 1, UserId = 1, RoleId = 1, UnitsAll = true }).Data.Single());
        Assert.Equal((901, "Mühendislik Fakültesi", "A", 12, true, "admin"), (row.SessionId, row.FacultyName, row.GroupName, row.ViewerCount, row.Audit, row.UUName));
    }

    [Fact]
    public void Storage_service_saves_files_and_imports_one_from_its_url()
    {
        // Storage is asynchronous but Run takes a synchronous job, so the task is waited on inside
        // the scope.
        var lines = campus.Run(s => CampusExample.Storage(s).GetAwaiter().GetResult());
        Assert.All(lines, line => Assert.StartsWith("True ", line));
        Assert.EndsWith("/Files/Uploads/velvidor/imports/guide.pdf", lines[2]);
        // This count is taken before notes.pdf is saved below, so that file is not among the four.
        Assert.Equal(4, campus.Run(s => s.GetRequiredService<TDb>().StorageFile.Count(f => f.SourceType == "Course" && f.Name.EndsWith(".pdf"))));
        // The saved file is where its URL points, under App:FilesPath.
        Assert.Equal("%PDF-1.4 example", File.ReadAllText(Path.Combine(campus.Folder, "files") + new Uri(lines[0].Split(' ')[2]).AbsolutePath["/Files".Length..]));
        // Files saved together create their folder when it is not there yet.
        var notes = campus.Run(s => s.GetRequiredService<Velvidor.Services.Storage.IStorageService>().FilesSave(new Velvidor.Services.Storage.StorageUpload
            { FilesPath = "/notes", Files = [new Microsoft.AspNetCore.Http.FormFile(new MemoryStream("%PDF-1.4 notes"u8.ToArray()), 0, 14, "file", "notes.pdf")], SourceType = "Course", SourceId = 1 }));
        // The service's message is the assertion's user message, so a failure shows the reason the
        // save was refused.
        Assert.True(notes.Files.Single().IsSuccess, notes.Files.Single().Message);
    }

    [Fact]
    public void Report_service_runs_a_stored_report_with_its_parameter()
    {
        var lines = campus.Run(CampusExample.Report);
        Assert.Equal(["True ok _Öğrenciler.xlsx", "Header | UName | Name | Surname", "Value | student1 | Ali | Öğrenci", "Value | student2 | Zeynep | Öğrenci"], lines);
    }

    [Fact]
    public void Dashboard_of_an_unknown_id_is_none()
    {
        Assert.Null(campus.Run(s => s.GetRequiredService<Velvidor.Services.Dashboard.IDashboardService>().DashboardGet(999)));
    }

    [Fact]
    public void Report_list_shows_a_role_only_the_reports_of_its_role()
    {
        var names = campus.Run(services =>
        {
            var reports = services.GetRequiredService<ReportingDb>();
            // Keys are given explicitly as max + 1. The (int?) cast makes Max return null on an
            // empty table instead of throwing, so the first id is then 1.
            var category = new ReportCategory { CategoryId = (reports.ReportCategory.Max(c => (int?)c.CategoryId) ?? 0) + 1, Name = "Roller", OrderIndex = 1 };
            var id = (reports.Report.Max(r => (int?)r.ReportId) ?? 0) + 1;
            foreach (var (name, roles) in new[] { ("Yöneticiler", "1,2"), ("Rol 12", "12") })
                reports.Report.Add(new Report { ReportId = id++, Category = category, ContextId = 7, ReportType = 1, OrderIndex = 1, Name = name, Roles = roles, Query = "SELECT 1", CDate = DateTime.Now, CUName = "Sistem", UDate = DateTime.Now, UUName = "Sistem" });
            reports.SaveChanges();
            var model = new Velvidor.Services.Reporting.ReportDetails { ContextId = 7 };
            reports.LoadReports(1, 1, model, new Microsoft.AspNetCore.Http.QueryCollection());
            return model.VM.Reports.Select(r => r.Name).ToList();
        });
        // Only the report whose Roles is "1,2" is expected. "12" contains "1" as text and is still
        // left out, so roles must match whole list entries, not substrings.
        Assert.Equal(["Yöneticiler"], names);
    }
}
