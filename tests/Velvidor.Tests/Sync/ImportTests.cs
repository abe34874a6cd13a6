/*
 * Writes Excel sheets with EPPlus and adds DataImport rows naming them, or naming the university
 * system. It then builds each importer by hand from scoped services and runs Import. Checks follow
 * on the DataImport counters, the created rows and the count of log documents in the run's MongoDB
 * imports database. Every test calls Prepared before adding DataImport rows, and each Db() opens a
 * new context, so assertions read what the importer saved.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using MongoDB.Bson;
using MongoDB.Driver;
using OfficeOpenXml;
using Velvidor.Campus;
using Velvidor.Campus.Sync;
using Velvidor.Data;
using Velvidor.Services.Import;

namespace Velvidor.Tests.Sync;

/// <summary>
/// The four importers of 039 as the campus admin site calls them: a DataImport row names the Excel file (ImportType 1) or
/// the university system, the importer is made with the program's services and writes rows, the DataImport counters and
/// its MongoDB import log. The seed's faculty and unit take part in imports once their SyncMode is above 1.
/// </summary>
public class ImportTests : IClassFixture<SyncHost>
{
    private readonly SyncHost host;

    public ImportTests(SyncHost host) => this.host = host;

    [Fact]
    public async Task Course_import_from_Excel_adds_updates_and_warns()
    {
        using var run = Prepared(3);
        // The rows trace to the asserted counts: BM301 is new (added), BM101 matches the seed
        // course (updated), and the third, naming another faculty and unit, gives the one warning.
        var id = Import(run, 1, Excel(new[] { "FacultyName", "UnitName", "CourseCode", "CourseName", "ImportKey" },
            new object[] { "Mühendislik Fakültesi", "Bilgisayar Mühendisliği Lisans", "BM301", "Algoritmalar", "BM301" },
            new object[] { "Mühendislik Fakültesi", "Bilgisayar Mühendisliği Lisans", "BM101", "Programlamaya Giriş", "BM101" },
            new object[] { "Tıp Fakültesi", "Tıp", "TP101", "Anatomi", "TP101" }));
        using var scope = run.Scope();
        // Code and name are both checked, lower-cased; EnableSync is expected on the added course.
        var result = await Course(scope, new SyncOptions { MappingTypeData = "CodeAndName", MappingLower = true, MappingCheckCode = true, MappingCheckName = true, CTypeId = 1, CModeId = 1, CalTypeId = 1, EnableSync = true }).Import(id, true);

        Assert.True(result.Imported);
        using var db = run.Db();
        var row = db.DataImport.Single(d => d.ImportId == id);
        // Status 2 is what each finished import here reports.
        Assert.Equal((2, 1, 1, 1), (row.Status, row.AddedCount, row.UpdatedCount, row.WarningCount));
        var added = db.Course.Single(c => c.Code == "BM301");
        // The added course lands in unit 1 and calendar 1, with sync enabled.
        Assert.Equal(("Algoritmalar", 1, 1, true), (added.Name, added.UnitId, added.CalendarId, added.SyncEnable));
        // Exactly one log document carries this ImportId in CourseImports.
        Assert.Equal(1, Log(run, "CourseImports", id));
    }

    /// <summary>
    /// Traced cases: CodeOnly matches "bm101" to BM101 once lower-cased and updates despite the new
    /// name. CodeAndName with that code but another name reports the code in use. NameOnly matches
    /// a new code by name and updates. CodeAndName with a new code and the same name reports the
    /// name in use, and a null mapping gives the same message.
    /// </summary>
    [Theory]
    [InlineData("CodeOnly", "bm101", "Programlamaya Giriş II", "Güncellendi")]
    [InlineData("CodeAndName", "bm101", "Programlamaya Giriş II", "Eğitim kodu kullanılıyor")]
    [InlineData("NameOnly", "BM999", "Programlamaya Giriş", "Güncellendi")]
    [InlineData("CodeAndName", "BM999", "Programlamaya Giriş", "Eğitim adı kullanılıyor")]
    [InlineData(null, "BM999", "Programlamaya Giriş", "Eğitim adı kullanılıyor")]
    public async Task Course_import_maps_by_the_tenants_mapping_options(string mapping, string code, string name, string message)
    {
        using var run = Prepared(3);
        // The seed's course in this unit is BM101 "Programlamaya Giriş".
        var id = Import(run, 1, Excel(new[] { "FacultyName", "UnitName", "CourseCode", "CourseName" },
            new object[] { "Mühendislik Fakültesi", "Bilgisayar Mühendisliği Lisans", code, name }));
        using var scope = run.Scope();
        var result = await Course(scope, new SyncOptions { MappingTypeData = mapping, MappingLower = true, MappingCheckCode = true, MappingCheckName = true }).Import(id, true);

        // One row per sheet, so Items has a single entry holding the importer's message.
        Assert.Equal(message, result.Items.Single().ImportMessage);
    }

    [Fact]
    public async Task Teacher_import_from_Excel_and_from_the_university_system_assigns_teachers_to_groups()
    {
        using var run = Prepared(3);
        // The same teacher twice: group A exists in the seed as group 1, group Z does not, hence
        // one added and one warning.
        var file = Import(run, 1, Excel(new[] { "FacultyName", "UnitName", "CourseCode", "CourseName", "GroupName", "UName", "Name", "Surname", "IdentityNo" },
            new object[] { "Mühendislik Fakültesi", "Bilgisayar Mühendisliği Lisans", "BM101", "Programlamaya Giriş", "A", "mert", "Mert", "Hoca", "30000000001" },
            new object[] { "Mühendislik Fakültesi", "Bilgisayar Mühendisliği Lisans", "BM101", "Programlamaya Giriş", "Z", "mert", "Mert", "Hoca", "30000000001" }));
        // ImportType 2 has no file; the helper gives such rows UnitId 1.
        var system = Import(run, 2, null);
        using (var scope = run.Scope())
        {
            // The file import runs first, each import on a new importer from the same scope.
            await Teacher(scope).Import(file);
            await Teacher(scope).Import(system);
        }

        using var db = run.Db();
        var fromFile = db.DataImport.Single(d => d.ImportId == file);
        Assert.Equal((2, 1, 1), (fromFile.Status, fromFile.AddedCount, fromFile.WarningCount));
        var mert = db.User.Single(u => u.UName == "mert");
        // The new login is the user name plus the client's "@velvidor.local" template, and the
        // user has exactly one role row, 3.
        Assert.Equal(("mert@velvidor.local", 3), (mert.UserName, db.UserRoles.Single(r => r.UserId == mert.Id).RoleId));
        Assert.Contains(db.GroupTeacher, t => t.UserId == mert.Id && t.GroupId == 1 && t.ImportId == file);
        // Zenronia lists "ayse" for lesson BM101-A, which is group A's lesson.
        var ayse = db.User.Single(u => u.UName == "ayse");
        // The system's row is matched through the lesson to group 1 and tagged with the system
        // import's id.
        Assert.Contains(db.GroupTeacher, t => t.UserId == ayse.Id && t.GroupId == 1 && t.ImportId == system);
        Assert.Equal(1, db.DataImport.Single(d => d.ImportId == system).AddedCount);
        Assert.Equal(1, Log(run, "TeacherImports", file));
        Assert.Equal(1, Log(run, "TeacherImports", system));
    }

    [Fact]
    public async Task Enrollment_import_from_Excel_enrolls_new_and_known_students()
    {
        using var run = Prepared(3);
        // One new student and one the seed already has.
        var id = Import(run, 1, Excel(new[] { "FacultyName", "UnitName", "CourseCode", "CourseName", "GroupName", "UName", "Name", "Surname", "StudentNo", "IdentityNo" },
            new object[] { "Mühendislik Fakültesi", "Bilgisayar Mühendisliği Lisans", "BM101", "Programlamaya Giriş", "A", "deniz", "Deniz", "Yeni", "2025010", "20000000010" },
            new object[] { "Mühendislik Fakültesi", "Bilgisayar Mühendisliği Lisans", "BM101", "Programlamaya Giriş", "A", "student1", "Ali", "Öğrenci", "2025001", "20000000001" }));
        using (var scope = run.Scope())
            await Enrollment(scope).Import(id);

        using var db = run.Db();
        var row = db.DataImport.Single(d => d.ImportId == id);
        // The known student counts under SameCount, not AddedCount.
        Assert.Equal((2, 1, 1), (row.Status, row.AddedCount, row.SameCount));
        var deniz = db.User.Single(u => u.UName == "deniz");
        Assert.Contains(db.Enrollment, e => e.UserId == deniz.Id && e.GroupId == 1 && e.ImportId == id);
        Assert.Equal(1, Log(run, "StudentImports", id));
    }

    [Fact]
    public async Task User_import_from_Excel_adds_and_updates_users_with_their_roles()
    {
        using var run = Prepared(3);
        // Roles holds comma-separated role names; the first row is a new user with a password, and
        // the second updates the seed's student2 with no password.
        var id = Import(run, 1, Excel(new[] { "UName", "Name", "Surname", "Email2", "GenderName", "Roles", "Password" },
            new object[] { "selin", "Selin", "Yönetici", "selin@university.example", "Kadın", "Eğitmen,Öğrenci", "gizli123" },
            new object[] { "student2", "Zeynep", "Öğrenci", "zeynep@university.example", "Kadın", "Öğrenci", null }));
        using (var scope = run.Scope())
            await User(scope).Import(id);

        using var db = run.Db();
        var row = db.DataImport.Single(d => d.ImportId == id);
        Assert.Equal((2, 1, 1), (row.Status, row.AddedCount, row.UpdatedCount));
        var selin = db.User.Single(u => u.UName == "selin");
        // Two role names give two role rows, ids 3 and 4, sorted before comparing.
        Assert.Equal(new[] { 3, 4 }, db.UserRoles.Where(r => r.UserId == selin.Id).Select(r => r.RoleId).OrderBy(r => r).ToArray());
        // The update overwrote Email2.
        Assert.Equal("zeynep@university.example", db.User.Single(u => u.UName == "student2").Email2);
        Assert.Equal(1, Log(run, "UserImports", id));
    }

    [Fact]
    public async Task User_import_row_with_an_unknown_role_name_warns_and_keeps_the_users_roles()
    {
        using var run = Prepared(3);
        var id = Import(run, 1, Excel(new[] { "UName", "Name", "Surname", "Email2", "GenderName", "Roles" },
            new object[] { "student2", "Zeynep", "Öğrenci", "zeynep@university.example", "Kadın", "Student" }));
        UserIR result;
        using (var scope = run.Scope())
            result = await User(scope).Import(id);

        Assert.Equal("Rol bulunamadı", result.Items.Single().ImportMessage);
        using var db = run.Db();
        // The warning left the existing role row, 4, untouched and added none.
        Assert.Equal(new[] { 4 }, db.UserRoles.Where(r => r.User.UName == "student2").Select(r => r.RoleId).ToArray());
    }

    /// <summary>
    /// Gives the seed's faculty 1 and unit 1 SyncMode 2, the unit ImportKey "12", and calendar 1
    /// active term 1. It saves before returning, so importers in later scopes see the change.
    /// </summary>
    private SyncRun Prepared(int provider)
    {
        var run = host.Start(provider);
        using var db = run.Db();
        db.Faculty.Single(f => f.FacultyId == 1).SyncMode = 2;
        var unit = db.Unit.Single(u => u.UnitId == 1);
        (unit.SyncMode, unit.ImportKey) = (2, "12");
        db.Calendar.Single(c => c.CalendarId == 1).ActiveTermId = 1;
        db.SaveChanges();
        return run;
    }

    private static int Import(SyncRun run, int type, string file)
    {
        using var db = run.Db();
        // File imports carry no unit; every other type is scoped to unit 1.
        var row = new DataImport { CompanyId = 1, ImportType = type, FilePath = file, UnitId = type == 1 ? null : 1 };
        db.DataImport.Add(row);
        db.SaveChanges();
        // The id is generated by SaveChanges and read back from the tracked row.
        return row.ImportId;
    }

    private static string Excel(string[] headers, params object[][] rows)
    {
        // A unique temporary name per sheet keeps parallel tests apart.
        var file = Path.Combine(Path.GetTempPath(), $"velvidor-import-{Guid.NewGuid():N}.xlsx");
        using var package = new ExcelPackage();
        var sheet = package.Workbook.Worksheets.Add("Liste");
        // EPPlus cells are 1-based: headers fill row 1 and data starts at row 2.
        for (var c = 0; c < headers.Length; c++) sheet.Cells[1, c + 1].Value = headers[c];
        for (var r = 0; r < rows.Length; r++)
            for (var c = 0; c < rows[r].Length; c++) sheet.Cells[r + 2, c + 1].Value = rows[r][c];
        package.SaveAs(new FileInfo(file));
        return file;
    }

    /// <summary>
    /// Counts the documents whose ImportId equals the id, in the run's own imports database, with a
    /// new client each call.
    /// </summary>
    private long Log(SyncRun run, string collection, int id) =>
        new MongoClient(host.Mongo.ConnectionString).GetDatabase(run.ImportsDatabase).GetCollection<BsonDocument>(collection).CountDocuments(new BsonDocument("ImportId", id));

    private static T Get<T>(IServiceScope scope) => scope.ServiceProvider.GetRequiredService<T>();

    /// <summary>The tenant's university-system client, loaded for the company as the caller does before a pull.</summary>
    private static ISyncClient Client(IServiceScope scope)
    {
        var client = Get<ISyncClient>(scope);
        // The "@velvidor.local" template is what new teacher logins end with in the teacher test.
        client.Load(new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", UserId = 1, UserName = "admin", LoginTemplate = "@velvidor.local" });
        return client;
    }

    /// <summary>
    /// The course importer takes the test's SyncOptions; the others take the tenancy's
    /// LoginOptions. All get the same client, loggers and trailing arguments.
    /// </summary>
    private static CourseImporter Course(IServiceScope s, SyncOptions options) =>
        new(Get<TDb>(s), options, Get<ILogger<CourseImporter>>(s), Get<IImportService>(s), Client(s), Get<IImportLogger>(s), 1, 1, "admin");

    private static TeacherImporter Teacher(IServiceScope s) =>
        new(Get<TDb>(s), Get<ITenancyOptions<LoginOptions>>(s).Value, Get<ILogger<TeacherImporter>>(s), Get<IImportService>(s), Client(s), Get<IImportLogger>(s), 1, 1, "admin");

    private static EnrollmentImporter Enrollment(IServiceScope s) =>
        new(Get<TDb>(s), Get<ITenancyOptions<LoginOptions>>(s).Value, Get<ILogger<EnrollmentImporter>>(s), Get<IImportService>(s), Client(s), Get<IImportLogger>(s), 1, 1, "admin");

    private static UserImporter User(IServiceScope s) =>
        new(Get<TDb>(s), Get<ITenancyOptions<LoginOptions>>(s).Value, Get<ILogger<UserImporter>>(s), Get<IImportService>(s), Client(s), Get<IImportLogger>(s), 1, 1, "admin");
}
