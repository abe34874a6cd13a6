/*
 * Fetches faculty, department, unit, lesson, enrollment and teacher records through the helper and
 * reshapes them into import result objects tied to records already in the store. The unit
 * hierarchy comes from one flat list from Helper.Birimler. That list is filtered by Aktif and by
 * type-code sets, then linked to stored faculties and departments by matching UstBirimID against
 * ImportKey. Each level reads the level above it from the store. DepartmentAsync needs stored
 * faculties, UnitAsync needs stored departments, and the lesson and teacher methods need stored
 * unit terms, so Load and the earlier imports must come first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Velvidor.Campus;
using Velvidor.Campus.Zenronia;
using Velvidor.Campus.Zenronia.Models;
using Velvidor.Campus.Sync.Hubs;
using Velvidor.Models;
using Velvidor.Services.Zenronia;
namespace Velvidor.Campus.Sync;

public class ZenroniaClient : ISyncClient
{
    readonly SyncOptions Options;
    readonly ISyncStore Store;
    readonly IZenroniaHelper Helper;
    /// <summary>
    /// Type-code sets that decide which Birimler entries count as faculties, departments or
    /// programs. Code 5 is in both departmentTypes and programTypes, so such an entry can be
    /// emitted as a department and again as a program unit.
    /// </summary>
    readonly int[] facultyTypes = new int[] { 1, 2, 7, 8, 9 };
    readonly int[] departmentTypes = new int[] { 3, 5 };
    readonly int[] programTypes = { 4, 5, 17, 18, 104, 105, 107, 114 };

    public ZenroniaClient(ISyncStore store, Microsoft.Extensions.Logging.ILogger logger, SyncOptions sync,
        ZenroniaOptions options)
    { Store = store; Options = sync; Helper = new HttpZenroniaHelper(options, logger); }

    public void Load(SyncStoreOptions options)
    {
        // Must run before the import methods, since they all read faculties, departments and unit
        // terms from Store.
        Store.Load(options);
    }

    public async Task FacultyAsync(FacultyIR result)
    {
        try
        {
            result.Items = new System.Collections.Generic.List<FacultyIV>();
            // CalendarId.Value throws when no calendar id is configured; the catch below turns
            // that into result.OnError.
            var calendar = Store.CalendarFind(Options.CalendarId.Value);
            foreach (var item in await Helper.FacultyList())
            {
                // Entries with an empty FacultyName are skipped. FacultyCode is set equal to
                // ImportKey, so later steps can match faculties by either value.
                if (!string.IsNullOrEmpty(item.FacultyName))
                {
                    item.CalendarId = calendar.CalendarId;
                    item.CalendarName = calendar.Name;
                    item.FacultyCode = item.ImportKey;
                    result.Items.Add(item);
                }
            }
            result.Loaded = true;
        }
        catch (Exception ex) { result.OnError(ex); }
    }

    public async Task DepartmentAsync(DepartmentIR result)
    {
        try
        {
            result.Items = new System.Collections.Generic.List<DepartmentIV>();
            var all = await Helper.Birimler();
            // Aktif is tested first, so inactive entries never touch EnumBirimTuru.Value. An
            // active entry with no type code throws, and the whole import ends in OnError.
            var faculties = all.Where(t => t.Aktif && facultyTypes.Contains(t.EnumBirimTuru.Value)).ToList();
            var departments = all.Where(t => t.Aktif && departmentTypes.Contains(t.EnumBirimTuru.Value)).ToList();
            // When no active department-type entry exists, no items are produced and Loaded is
            // false with a message. FacultyAsync and UnitAsync set no message on a similar miss.
            if (departments != null && departments.Count > 0)
            {
                foreach (var faculty in Store.FacultyList(result.FacultyId))
                {
                    // Parent links are compared as strings. A Birimler entry with UstBirimID 12
                    // attaches to the stored faculty whose ImportKey is "12".
                    var birimler = departments.Where(t => t.UstBirimID.ToString() == faculty.ImportKey).ToList();
                    foreach (var item in birimler)
                    {
                        if (!string.IsNullOrEmpty(item.BirimAdi))
                        {
                            var model = new DepartmentIV()
                            {
                                FacultyId = faculty.FacultyId,
                                FacultyName = faculty.FacultyName,
                                ImportKey = item.ID.ToString(),
                                DepartmentCode = item.ID.ToString(),
                                DepartmentName = item.BirimAdi
                            };
                            result.Items.Add(model);
                        }
                    }
                    // This is true whenever the faculty has any department child, including ones
                    // skipped for an empty BirimAdi. It adds one extra department keyed by the
                    // faculty's own ID, with " - Ortak" appended to the name. UnitAsync later
                    // finds this department because its ImportKey equals the faculty's.
                    if (departments.Any(t => t.UstBirimID.ToString() == faculty.ImportKey))
                    {
                        // The extra department is added only when the faculty's own ID is among
                        // the active faculty-type entries.
                        var fac = faculties.FirstOrDefault(t => t.ID.ToString() == faculty.ImportKey);
                        if (fac != null)
                        {
                            var model = new DepartmentIV()
                            {
                                FacultyId = faculty.FacultyId,
                                FacultyName = faculty.FacultyName,
                                ImportKey = fac.ID.ToString(),
                                DepartmentCode = fac.ID.ToString(),
                                DepartmentName = fac.BirimAdi + " - Ortak",
                            };
                            result.Items.Add(model);
                        }
                    }
                }
                result.Loaded = true;
            }
            else
            {
                result.Loaded = false;
                result.ImportMessage = "Birimler yüklenemedi";
            }
        }
        catch (Exception ex) { result.OnError(ex); }
    }

    public async Task UnitAsync(UnitIR result)
    {
        try
        {
            result.Items = new System.Collections.Generic.List<UnitIV>();
            var all = await Helper.Birimler();
            var faculties = all.Where(t => t.Aktif && facultyTypes.Contains(t.EnumBirimTuru.Value)).ToList();
            var departments = all.Where(t => t.Aktif && departmentTypes.Contains(t.EnumBirimTuru.Value)).ToList();
            var programs = all.Where(t => t.Aktif && programTypes.Contains(t.EnumBirimTuru.Value)).ToList();
            // With no active program-type entries, Loaded is never set to true and no message is
            // written.
            if (programs != null && programs.Count > 0)
            {
                var facultylist = Store.FacultyList(result.FacultyId);
                // Every stored department is loaded once, then narrowed per faculty by FacultyId
                // in the loop below.
                var deptlist = Store.DepartmentList();
                foreach (var faculty in facultylist)
                {
                    foreach (var department in deptlist.Where(t => t.FacultyId == faculty.FacultyId).ToList())
                    {
                        // Detects the shared department made by DepartmentAsync. It maps to a
                        // single unit reusing the faculty's ImportKey and FacultyCode instead of
                        // looking up programs.
                        if (department.ImportKey == faculty.ImportKey && department.DepartmentName.Contains("Ortak"))
                        {
                            var model = new UnitIV()
                            {
                                FacultyId = faculty.FacultyId,
                                FacultyName = faculty.FacultyName,
                                DepartmentId = department.DepartmentId,
                                DepartmentName = department.DepartmentName,
                                ImportKey = faculty.ImportKey,
                                UnitCode = faculty.FacultyCode,
                                UnitName = faculty.FacultyName + " - Ortak"
                            };
                            result.Items.Add(model);
                        }
                        else
                        {
                            var plist = programs.Where(t => t.UstBirimID.ToString() == department.ImportKey).ToList();
                            // Adds entries of type 23 directly under the department, even though
                            // 23 is not in programTypes. Programs whose parent is such an entry
                            // are then pulled in one level down. For example, department 40
                            // holding type-23 entry 41 with program 42 yields units for 41 and 42,
                            // plus any programs directly under 40.
                            var pavlist = all.Where(t => t.Aktif && t.EnumBirimTuru.GetValueOrDefault(0) == 23 && t.UstBirimID.ToString() == department.ImportKey).ToList();
                            foreach (var pm in pavlist)
                            {
                                plist.Add(pm);
                                // This compares UstBirimID with pm.ID directly, while the other
                                // parent matches use string forms.
                                plist.AddRange(programs.Where(t => t.UstBirimID == pm.ID).ToList());
                            }
                            foreach (var item in plist)
                            {
                                if (!string.IsNullOrEmpty(item.BirimAdi))
                                {
                                    var model = new UnitIV()
                                    {
                                        FacultyId = faculty.FacultyId,
                                        FacultyName = faculty.FacultyName,
                                        DepartmentId = department.DepartmentId,
                                        DepartmentName = department.DepartmentName,
                                        ImportKey = item.ID.ToString(),
                                        UnitCode = item.ID.ToString(),
                                        UnitName = item.BirimAdi,
                                    };
                                    result.Items.Add(model);
                                }
                            }
                            // As with departments, a shared " - Ortak" unit keyed by the
                            // department's ID is added when the department has any child. It is
                            // added only if the department is among the active department-type
                            // entries.
                            if (plist.Any())
                            {
                                var fac = departments.FirstOrDefault(t => t.ID.ToString() == department.ImportKey);
                                if (fac != null)
                                {
                                    var model = new UnitIV()
                                    {
                                        FacultyId = faculty.FacultyId,
                                        FacultyName = faculty.FacultyName,
                                        DepartmentId = department.DepartmentId,
                                        DepartmentName = department.DepartmentName,
                                        ImportKey = fac.ID.ToString(),
                                        UnitCode = fac.ID.ToString(),
                                        UnitName = fac.BirimAdi + " - Ortak",
                                    };
                                    result.Items.Add(model);
                                }
                            }
                        }
                    }
                }
                result.Loaded = true;
            }
        }
        catch (Exception ex) { result.OnError(ex); }
    }

    public async Task LessonAsync(LessonIR result)
    {
        // Lessons are always imported per program; LessonAllAsync is reached only by calling it
        // directly.
        await LessonByProgramsAsync(result);
    }

    /// <summary>
    /// There is no try block here, so errors propagate to the caller. result.Items is appended to,
    /// never created, so the caller must supply a list.
    /// </summary>
    public async Task LessonAllAsync(LessonIR result)
    {
        var unitlist = Store.UnitTerms(result.FacultyId, result.DepartmentId, result.UnitId);
        // Unit terms are reduced to one per year and term number, so each term's full lesson list
        // is fetched once. A term with no Year or TermNo throws on .Value.
        foreach (var item in unitlist.GroupBy(u => new { u.Year, u.TermNo }).Select(g => g.First()))
        {
            var items = await Helper.LessonList(item.Year.Value, item.TermNo.Value);
            if (items != null && items.Count > 0)
            {
                result.Items.AddRange(items);
            }
        }
        result.Loaded = true;
    }

    async public Task LessonByProgramsAsync(LessonIR result)
    {
        var unitlist = Store.UnitTerms(result.FacultyId, result.DepartmentId, result.UnitId);
        foreach (var item in unitlist)
        {
            // A unit term missing any term field or its ImportKey marks the whole result not
            // imported. The loop still processes the remaining units, and Loaded is still set at
            // the end.
            if (item.TermId.HasValue && item.Year.HasValue && item.TermNo.HasValue && !string.IsNullOrEmpty(item.ImportKey))
            {
                // The unit's ImportKey is sent as programKey. Each returned lesson is then stamped
                // with the unit's faculty, department and unit ids and names so the store can link
                // it.
                var lessons = await Helper.LessonList(item.Year.Value, item.TermNo.Value, programKey: item.ImportKey);
                if (lessons != null && lessons.Count > 0)
                {
                    foreach (var lesson in lessons)
                    {
                        lesson.FacultyId = item.FacultyId;
                        lesson.FacultyName = item.FacultyName;
                        lesson.DepartmentId = item.DepartmentId;
                        lesson.DepartmentName = item.DepartmentName;
                        lesson.UnitId = item.UnitId;
                        lesson.UnitName = item.UnitName;
                        result.Items.Add(lesson);
                    }
                }
            }
            else
            {
                result.Imported = false;
                result.ImportMessage = "Gerekli veriler eksik !";
            }
        }
        result.Loaded = true;
    }

    public async Task EnrollmentAsync(EnrollmentImport result)
    {
        try
        {
            result.Items = await Helper.StudentList(result.LessonKey);
            result.Items.ForEach(s =>
            {
                // Usernames are trimmed, lowercased and stripped of dots, and get a "b" prefix if
                // they then start with a digit. For example, "12.345" becomes "12345" and then
                // "b12345".
                s.UName = s.UName?.Trim()?.ToLower()?.Replace(".", "");
                if (!string.IsNullOrEmpty(s.UName) && int.TryParse(s.UName.Substring(0, 1), out int no))
                    s.UName = "b" + s.UName;
                s.Email = s.Email?.Trim()?.ToLower();
                // A hash is generated only when none came from the source. The identity number is
                // preferred, then the student number, each only if it has at least five
                // characters.
                if (string.IsNullOrEmpty(s.PasswordHash))
                {
                    string pass = "12345";
                    if (s.IdentityNo != null && s.IdentityNo != "" && s.IdentityNo.Length >= 5)
                        pass = s.IdentityNo;
                    else if (s.StudentNo != null && s.StudentNo != "" && s.StudentNo.Length >= 5)
                        pass = s.StudentNo;
                    s.PasswordHash = CryptoHelper.EncryptHash(pass);
                }
                // An empty photo path gets a local placeholder image. Otherwise backslashes become
                // forward slashes, a document host prefix is added, and two host replacements run
                // on the result.
                if (string.IsNullOrEmpty(s.PhotoUrl)) s.PhotoUrl = "~/Files/Images/user.png";
                else
                {
                    s.PhotoUrl = s.PhotoUrl.HasValue() ? "https://documents.example/" + s.PhotoUrl?.Replace("\\", "/") : null;
                    s.PhotoUrl = s.PhotoUrl.Replace("http://photos.local.example", "http://photos.example");
                    s.PhotoUrl = s.PhotoUrl.Replace("https://photos.local.example", "https://photos.example");
                }
            });
            result.Loaded = true;
        }
        catch (Exception ex) { result.OnError(ex); }
    }

    /// <summary>
    /// Organizations are not fetched; the result is left untouched and the task completes at once.
    /// </summary>
    public Task OrganizationAsync(OrgIR result) { return Task.CompletedTask; }
    /// <summary>
    /// Teachers are fetched per unit by ImportKey alone. Unlike TeacherAsync, the term fields are
    /// not required.
    /// </summary>
    public async Task TeacherAsync4(TeacherIR result)
    {
        var unitlist = Store.UnitTerms(result.FacultyId, result.UnitId);
        foreach (var unit in unitlist)
        {
            if (!string.IsNullOrEmpty(unit.ImportKey))
            {
                var items = await Helper.TeacherList(unit.ImportKey);
                if (items != null && items.Count > 0)
                {
                    foreach (var item in items)
                    {
                        item.FacultyId = unit.FacultyId;
                        item.FacultyName = unit.FacultyName;
                        item.UnitId = unit.UnitId;
                        item.UnitName = unit.UnitName;
                        result.Items.Add(item);
                    }
                }
            }
            else
            {
                result.Imported = false;
                result.ImportMessage = "Gerekli veriler eksik !";
            }
        }
        result.Loaded = true;
    }
    public async Task TeacherAsync3(TeacherIR result)
    {
        // One teacher list is fetched before the loop with fixed year and term arguments. It is
        // then filtered per unit by UnitKey, so every unit sees the same source list.
        var teachs = await Helper.TeacherList(2020, 1);
        var unitlist = Store.UnitTerms(result.FacultyId, result.UnitId);
        foreach (var unit in unitlist)
        {
            if (unit.TermId.HasValue && unit.Year.HasValue && unit.TermNo.HasValue && !string.IsNullOrEmpty(unit.ImportKey))
            {
                if (teachs != null && teachs.Count > 0)
                {
                    var items = teachs.Where(t => t.UnitKey == unit.ImportKey).ToList();
                    foreach (var item in items)
                    {
                        item.FacultyId = unit.FacultyId;
                        item.FacultyName = unit.FacultyName;
                        item.UnitId = unit.UnitId;
                        item.UnitName = unit.UnitName;
                        result.Items.Add(item);
                    }
                }
            }
            else
            {
                result.Imported = false;
                result.ImportMessage = "Gerekli veriler eksik !";
            }
        }
        result.Loaded = true;
    }
    public async Task TeacherAsync(TeacherIR result)
    {
        // With a LessonKey, only that lesson's teachers are fetched and added without faculty or
        // unit stamping. The method then returns without reading the store.
        if (!string.IsNullOrEmpty(result.LessonKey))
        {
            var items = await Helper.TeacherList(result.LessonKey);
            if (items != null && items.Count > 0)
            {
                foreach (var item in items)
                {
                    result.Items.Add(item);
                }
            }
            result.Loaded = true;
            return;
        }
        else
        {
            var unitlist = Store.UnitTerms(result.FacultyId, result.UnitId);
            foreach (var unit in unitlist)
            {
                if (unit.TermId.HasValue && unit.Year.HasValue && unit.TermNo.HasValue && !string.IsNullOrEmpty(unit.ImportKey))
                {
                    // Without a LessonKey, teachers are fetched per complete unit term using year,
                    // term number and the unit's ImportKey as programKey. Incomplete unit terms
                    // set Imported false but do not stop the loop.
                    var items = await Helper.TeacherList(unit.Year.Value, unit.TermNo.Value, programKey: unit.ImportKey);
                    if (items != null && items.Count > 0)
                    {
                        foreach (var item in items)
                        {
                            item.FacultyId = unit.FacultyId;
                            item.FacultyName = unit.FacultyName;
                            item.UnitId = unit.UnitId;
                            item.UnitName = unit.UnitName;
                            // Non-empty photo paths get forward slashes and a document host
                            // prefix, while empty ones become null. This differs from
                            // EnrollmentAsync, which substitutes a placeholder image.
                            item.PhotoUrl = item.PhotoUrl.HasValue() ? "https://documents.example/" + item.PhotoUrl.Replace("\\", "/") : null;
                            result.Items.Add(item);
                        }
                    }
                }
                else
                {
                    result.Imported = false;
                    result.ImportMessage = "Gerekli veriler eksik !";
                }
            }
        }
        result.Loaded = true;
    }
}
