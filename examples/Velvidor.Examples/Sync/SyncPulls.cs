/*
 * Calls every list pull of one university-system client and prints each result. It sets the tenant
 * with the given URL, a fixed local MongoDB address and the provider chosen by the third argument.
 * It then pulls faculties, departments, units, lessons, organisation and teachers, and last the
 * students of the first pulled lesson. Pull catches exceptions per list, so one failing call does
 * not stop the rest.
 */
using Velvidor.Campus;
using Velvidor.Campus.Sync;

namespace Velvidor.Examples.Sync;

/// <summary>
/// `sync-pulls &lt;tdb&gt; &lt;sis-url&gt; &lt;galdarel|zenronia|welnevik|pritavik&gt;`: every list pull of one university-system client; see README.
/// </summary>
public static class SyncPulls
{
    public static async Task Run(string[] args)
    {
        using var campus = new SyncCampus(args[0]);
        campus.Tenant(args[1].TrimEnd('/'), "mongodb://127.0.0.1:27017", SyncCampus.Provider(args[2]));
        var client = campus.Client();

        await Pull("faculties", client.FacultyAsync, new FacultyIR(), (FacultyIV f) => $"{f.ImportKey} {f.FacultyName}");
        await Pull("departments", client.DepartmentAsync, new DepartmentIR(), (DepartmentIV d) => $"{d.ImportKey} {d.DepartmentName ?? d.FacultyName}");
        await Pull("units", client.UnitAsync, new UnitIR(), (UnitIV u) => $"{u.ImportKey} {u.UnitName}");
        var lessons = new LessonIR();
        await Pull("lessons", client.LessonAsync, lessons, (LessonIV l) => $"{l.LessonKey} {l.LessonCode} {l.LessonName} {l.Branch}");
        await Pull("organisation", client.OrganizationAsync, new OrgIR(), (OrgIV o) => o.ToString());
        await Pull("teachers", client.TeacherAsync, new TeacherIR(), (TeacherIV t) => $"{t.UName} {t.Name} {t.Surname} {t.LessonKey}");
        // The student pull needs a lesson, so it takes the first lesson loaded above. If there is
        // none, every key is null. LessonId, Year and Term are fixed values.
        var lesson = lessons.Items.FirstOrDefault();
        var students = new EnrollmentImport { LessonKey = lesson?.LessonKey, LessonCode = lesson?.LessonCode, CourseKey = lesson?.CourseKey, LessonId = 1, Year = 2025, Term = 1 };
        await Pull($"students of lesson {lesson?.LessonKey}", client.EnrollmentAsync, students, (SStudent s) => $"{s.UName} {s.Name} {s.Surname} {s.Branch}");
    }

    /// <summary>
    /// Pull lets the client method fill the result object in place, then reads Loaded, Items,
    /// ImportMessage and LoadError from it. A thrown exception prints its type and message, and no
    /// rows are printed.
    /// </summary>
    private static async Task Pull<R, T>(string name, Func<R, Task> pull, R result, Func<T, string> line) where R : ImportVMBase<T> where T : IValidImport
    {
        try { await pull(result); }
        catch (Exception e) { Console.WriteLine($"{name}: {e.GetType().Name} {e.Message}"); return; }
        Console.WriteLine($"{name}: loaded {result.Loaded}, {result.Items?.Count ?? 0} rows {result.ImportMessage} {result.LoadError?.Message}");
        // A null Items list prints no rows.
        foreach (var item in result.Items ?? new List<T>()) Console.WriteLine("  " + line(item));
    }
}
