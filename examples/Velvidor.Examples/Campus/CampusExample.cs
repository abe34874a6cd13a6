using System.Collections.Specialized;
using System.Security.Claims;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Velvidor.Campus;
using Velvidor.Data;
using Velvidor.Data.Seed;
using Velvidor.Live;
using Velvidor.Live.ViewModels;
using Velvidor.Services.Reporting;
using Velvidor.Services.Storage;

namespace Velvidor.Examples.Campus;

/// <summary>
/// The campus services' caller (016 campus services and session audit, 007 storage, 037 reporting): the services of
/// CampusStartup in a scope whose request is the seeded company's host (localhost) and whose user is the seeded admin
/// (user 1), on TDb made by TDbInit (the SQL Server stand-in with -p:SqlServerStandIn=true).
/// </summary>
public static class CampusExample
{
    public static async Task RunAsync(string[] args)
    {
        using var host = WebHost.CreateDefaultBuilder(args).UseStartup<CampusStartup>().Build();
        using var scope = Scope(host.Services);
        var services = scope.ServiceProvider;
        Print("campus services", CampusServices(services));
        Print("session audit", [SessionAudit(services)]);
        Print("storage", await Storage(services));
        Print("report", Report(services));
        Print("search, simulation, menu, dashboard", Components(services));
    }

    /// <summary>What the frame's view components (SearchList, SimulateList, SubMenu) and the dashboard show: a search kept
    /// in the history, a simulated user, the company's menu and dashboard.</summary>
    public static List<string> Components(IServiceProvider services)
    {
        var search = services.GetRequiredService<Velvidor.Services.Search.ISearchService>();
        var simulate = services.GetRequiredService<Velvidor.Services.Simulation.ISimulateService>();
        var added = search.Add("User", "Zeynep");
        var simulated = simulate.Add(4, "student2", null);
        return
        [
            $"search {added.Data}: " + string.Join(", ", search.List().Items.Select(s => s.SearchType + ":" + s.Search)),
            $"simulate {simulated.Data}: " + string.Join(", ", simulate.List().Select(s => s.TUserName)),
            $"menu: {services.GetRequiredService<Velvidor.Services.Menu.IMenuService>().Menu().Count} items",
            $"dashboard: {services.GetRequiredService<Velvidor.Services.Dashboard.IDashboardService>().Dashboard(1)?.Columns?.Count ?? 0} columns",
        ];
    }

    /// <summary>The campus start served (on https://127.0.0.1:5091 unless --urls says otherwise), for the signed-in jobs: /tokens/1 and /tokens/2.</summary>
    public static async Task ServeAsync(string[] args)
    {
        using var host = WebHost.CreateDefaultBuilder(["--urls=https://127.0.0.1:5091", .. args]).UseStartup<CampusStartup>().UseTelemetryLogger().Build();
        Scope(host.Services).Dispose();
        await host.RunAsync();
    }

    static void Print(string job, IEnumerable<string> lines)
    {
        Console.WriteLine(job + ":");
        foreach (var line in lines) Console.WriteLine("  " + line);
    }

    /// <summary>A scope on TDb (made when missing) whose request is the company's host, signed in as the admin.</summary>
    public static IServiceScope Scope(IServiceProvider root)
    {
        var scope = root.CreateScope();
        TDbInit.Initialize(scope.ServiceProvider);
        var context = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
        context.Request.Host = new HostString("localhost");
        context.User = Admin;
        scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = context;
        return scope;
    }

    public static readonly ClaimsPrincipal Admin = new(new ClaimsIdentity([new Claim("sub", "1"), new Claim("name", "Sistem Yöneticisi")], "example"));

    /// <summary>A group made, a student enrolled, cancelled and returned, a teacher added, made coordinator and removed, the group deleted.</summary>
    public static List<string> CampusServices(IServiceProvider services)
    {
        var db = services.GetRequiredService<TDb>();
        var groups = services.GetRequiredService<GroupService>();
        var enrollments = services.GetRequiredService<EnrollmentService>();
        var teachers = services.GetRequiredService<TeacherService>();
        var name = "Şube " + Guid.NewGuid().ToString("N")[..4];
        var lines = new List<string> { Line(groups.Create(new GroupAdd { CourseId = 1, TermId = 1, UnitId = 1, Name = name, Published = true })) };
        var groupId = db.Group.Single(g => g.Name == name).GroupId;
        lines.Add(Line(enrollments.Add(1, groupId, "student2", Admin)));
        var enrollmentId = db.Enrollment.Single(e => e.GroupId == groupId).EnrollmentId;
        lines.Add(Line(enrollments.Cancel(enrollmentId)));
        lines.Add(Line(enrollments.Return(enrollmentId)));
        lines.Add(Line(teachers.Add(1, groupId, "teacher", Admin)));
        var teacherId = db.GroupTeacher.Single(t => t.GroupId == groupId).TeacherId;
        lines.Add(Line(teachers.Coordinator(teacherId)));
        lines.Add(Line(teachers.Delete(teacherId)));
        // A group with students is kept; an empty one is deleted.
        lines.Add(Line(groups.Delete(groupId)));
        lines.Add(Line(groups.Create(new GroupAdd { CourseId = 1, TermId = 1, UnitId = 1, Name = name + "-empty", Published = false })));
        lines.Add(Line(groups.Delete(db.Group.Single(g => g.Name == name + "-empty").GroupId)));
        return lines;
    }

    static string Line(TResult result) => $"{result.IsSuccess} {result.Message}";

    /// <summary>The session audit table of the company's active term (ILiveService, registered by AddLive).</summary>
    public static string SessionAudit(IServiceProvider services)
    {
        var table = services.GetRequiredService<ILiveService>().AuditTable(new AuditIndex(), new UserFilter { CompanyId = 1, UserId = 1, RoleId = 1, UnitsAll = true });
        return $"{table.RecordsTotal} sessions to audit, {table.Data.Count} shown";
    }

    /// <summary>One file saved, two saved together, and one imported from a URL of the company's storage.</summary>
    public static async Task<List<string>> Storage(IServiceProvider services)
    {
        var storage = services.GetRequiredService<IStorageService>();
        static IFormFile File(string name) => new FormFile(new MemoryStream("%PDF-1.4 example"u8.ToArray()), 0, 16, "file", name);
        var one = storage.FileSave(new StorageUpload { FilesPath = "/docs", Files = [File("syllabus.pdf")], SourceType = "Course", SourceId = 1 });
        var two = storage.FilesSave(new StorageUpload { FilesPath = "/docs", Files = [File("week1.pdf"), File("week2.pdf")], SourceType = "Course", SourceId = 1 });
        // A file another tool put in the company's storage, named as the service names its files.
        System.IO.File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(storage.FilesPath("/imports")).FullName, "guide.pdf"), "%PDF-1.4 guide"u8.ToArray());
        var imported = await storage.FileImportAsync(new StorageImport { Name = "guide.pdf", Url = storage.CompanyUrl + "/imports/guide.pdf", SourceType = "Course", SourceId = 1 });
        return [$"{one.IsSuccess} {one.FileId} {one.Url}", $"{two.IsSuccess} {string.Join(", ", two.Files.Select(f => f.Url))}", $"{imported.IsSuccess} {imported.FileId} {imported.Url}"];
    }

    /// <summary>A report kept in ReportingDb, run by ReportService with its parameter.</summary>
    public static List<string> Report(IServiceProvider services)
    {
        var reports = services.GetRequiredService<ReportingDb>();
        var report = new Report
        {
            ReportId = (reports.Report.Max(r => (int?)r.ReportId) ?? 0) + 1, ContextId = 1, ReportType = 1, OrderIndex = 1, Name = "Öğrenciler", QueryParams = "RoleId",
            Query = "SELECT UName, Name, Surname FROM [User] WHERE RoleId = @RoleId ORDER BY UName",
            CDate = DateTime.Now, CUName = "Sistem", UDate = DateTime.Now, UUName = "Sistem",
        };
        reports.Report.Add(report);
        reports.SaveChanges();
        var view = reports.Report.ToView(report.ReportId);
        view.Parameters = new NameValueCollection { ["RoleId"] = "4" };
        var result = services.GetRequiredService<IReportService>().Execute(view);
        return [$"{result.IsSuccess} {result.Message} {result.FileName}", .. result.Data.Select(row => string.Join(" | ", row))];
    }
}
