/*
 * Runs one of four campus importers against a tenant. It writes a sample Excel sheet when the
 * given file is missing, then records a DataImport row for either a file import or a system
 * import. It runs the chosen importer on that row and prints each result item and the row's stored
 * counters. Finally it counts the log documents written to MongoDB for that import. The row must
 * be saved before the importer runs, because it is passed by its ImportId.
 */
using Microsoft.Extensions.Logging.Abstractions;
using MongoDB.Bson;
using MongoDB.Driver;
using OfficeOpenXml;
using Velvidor.Campus;
using Velvidor.Campus.Sync;
using Velvidor.Data;
using Velvidor.Extensions.IE;
using Velvidor.Services.Import;

namespace Velvidor.Examples.Sync;

/// <summary>
/// `sync-import &lt;tdb&gt; &lt;mongo&gt; &lt;sis-url&gt; &lt;course|teacher|enrollment|user&gt; &lt;file.xlsx|system&gt;`: one importer of 039; see README.
/// </summary>
public static class SyncImports
{
    public static async Task Run(string[] args)
    {
        // The arguments are tdb, mongo, sis-url, kind and file. kind picks the importer, and file
        // is either a path or the word system.
        var (mongo, kind, file) = (args[1], args[3], args[4]);
        using var campus = new SyncCampus(args[0]);
        campus.Tenant(args[2].TrimEnd('/'), mongo, 3);
        // Only a missing file path gets a sample sheet; an existing file is used unchanged.
        if (file != "system" && !File.Exists(file)) Sample(kind, file);
        // system gives ImportType 2 with UnitId 1 and no path. A file gives ImportType 1 with its
        // full path and no unit.
        var row = new DataImport { CompanyId = 1, ImportType = file == "system" ? 2 : 1, FilePath = file == "system" ? null : Path.GetFullPath(file), UnitId = file == "system" ? 1 : null };
        campus.Db.DataImport.Add(row);
        // After SaveChanges, row.ImportId carries the id that the importer call and the log count
        // below use.
        campus.Db.SaveChanges();

        // The log writes to the velvidor_imports database on the given MongoDB server, with
        // default tenant options.
        var log = new MongoImportLogger(new ImportsSettings { Connection = mongo, Database = "velvidor_imports" }, new Tenant<ImportsOptions>(new ImportsOptions()));
        var excel = new EPPlusImportService();
        var login = campus.Db.OptionsGet<LoginOptions>(1);
        // Each arm builds an importer with the same 1, 1, admin arguments, runs it on this row and
        // formats its result items into lines. The second tuple item names the collection counted
        // below. Only the course importer gets the sync service and an extra true argument; the
        // others get the login options. Any other kind throws ArgumentException.
        var (items, collection) = kind switch
        {
            "course" => ((await new CourseImporter(campus.Db, campus.Sync, NullLogger.Instance, excel, campus.Client(), log, 1, 1, "admin").Import(row.ImportId, true)).Items.Select(i => $"{i.CourseCode} {i.CourseName}: {i.Import} {i.ImportMessage}"), "CourseImports"),
            "teacher" => ((await new TeacherImporter(campus.Db, login, NullLogger.Instance, excel, campus.Client(), log, 1, 1, "admin").Import(row.ImportId)).Items.Select(i => $"{i.UName} {i.GroupName}: {i.Import}"), "TeacherImports"),
            "enrollment" => ((await new EnrollmentImporter(campus.Db, login, NullLogger.Instance, excel, campus.Client(), log, 1, 1, "admin").Import(row.ImportId)).Items.Select(i => $"{i.UName} {i.GroupName}: {i.Import}"), "StudentImports"),
            "user" => ((await new UserImporter(campus.Db, login, NullLogger.Instance, excel, campus.Client(), log, 1, 1, "admin").Import(row.ImportId)).Items.Select(i => $"{i.UName} {i.Roles}: {i.Import} {i.ImportMessage}"), "UserImports"),
            _ => throw new ArgumentException("course, teacher, enrollment or user", nameof(args))
        };
        // items is a deferred Select, so the lines are built only as they are printed here.
        foreach (var item in items) Console.WriteLine(item);
        // Reload rereads the row from the database, so the printout shows the status and counts
        // stored during the import rather than the values tracked since Add.
        campus.Db.Entry(row).Reload();
        Console.WriteLine($"import {row.ImportId}: status {row.Status}, added {row.AddedCount}, updated {row.UpdatedCount}, same {row.SameCount}, warnings {row.WarningCount}");
        // Counts the documents whose ImportId field equals this import's id.
        var logged = new MongoClient(mongo).GetDatabase("velvidor_imports").GetCollection<BsonDocument>(collection).CountDocuments(new BsonDocument("ImportId", row.ImportId));
        Console.WriteLine($"import log: {logged} record(s) in velvidor_imports.{collection}");
    }

    /// <summary>A sheet with the importer's columns (header row 1, property names) for the seed's campus.</summary>
    private static void Sample(string kind, string file)
    {
        // Row 1 holds the importer's property names as headers and row 2 holds one sample record.
        // Any kind other than course, teacher or enrollment gets the user columns.
        var (faculty, unit) = ("Mühendislik Fakültesi", "Bilgisayar Mühendisliği Lisans");
        object[][] rows = kind switch
        {
            "course" => new[] { new object[] { "FacultyName", "UnitName", "CourseCode", "CourseName" }, new object[] { faculty, unit, "BM301", "Algoritmalar" } },
            "teacher" => new[] { new object[] { "FacultyName", "UnitName", "CourseCode", "CourseName", "GroupName", "UName", "Name", "Surname" }, new object[] { faculty, unit, "BM101", "Programlamaya Giriş", "A", "mert", "Mert", "Hoca" } },
            "enrollment" => new[] { new object[] { "FacultyName", "UnitName", "CourseCode", "CourseName", "GroupName", "UName", "Name", "Surname", "StudentNo" }, new object[] { faculty, unit, "BM101", "Programlamaya Giriş", "A", "deniz", "Deniz", "Yeni", "2025010" } },
            _ => new[] { new object[] { "UName", "Name", "Surname", "Email2", "GenderName", "Roles" }, new object[] { "selin", "Selin", "Yönetici", "selin@university.example", "Kadın", "Eğitmen" } },
        };
        using var package = new ExcelPackage();
        var sheet = package.Workbook.Worksheets.Add("Liste");
        // EPPlus cells are 1-based, so rows[0][0] lands in A1 and rows[1][3] in row 2, column 4.
        for (var r = 0; r < rows.Length; r++)
            for (var c = 0; c < rows[r].Length; c++) sheet.Cells[r + 1, c + 1].Value = rows[r][c];
        package.SaveAs(new FileInfo(file));
        Console.WriteLine($"wrote a sample sheet to {file}");
    }

    /// <summary>The tenant's options as the admin site's request would give them.</summary>
    private sealed class Tenant<T>(T value) : ITenancyOptions<T> where T : TenancyOption
    {
        public T Value => value;
    }
}
