/*
 * Pulls faculties, departments, units, lessons, teachers and enrolments from an HTTP service and
 * maps them into the sync import models. Faculty, department and unit lists arrive as HTML whose
 * body is split on "<br>" into "key#name" rows. Lesson and student lists arrive as JSON, are
 * patched when they lack object braces, and are deserialized into BrivoviaDers or BrivoviaOgrenci.
 * The instance methods build URLs from Options.ApiUrl and read earlier imports from the store, so
 * faculties must be stored before departments, and departments before units. The static helpers
 * use the fixed GaldarelHelper.SiteUrl and block on each request.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using Velvidor.Campus.Galdarel;
using Velvidor.Campus.Sync;
using Velvidor.Campus.Sync.Hubs;
using Velvidor.Campus.Sync.Models;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus.Sync;


/// <summary>
/// Each import method fills the result object it is given instead of returning data; callers read
/// Items, Loaded and whatever OnError records.
/// </summary>
public class GaldarelClient : ISyncClient
{
    readonly ILogger Logger;
    readonly GaldarelOptions Options;
    readonly SyncOptions SyncOptions;
    /// <summary>
    /// Receives options through Load; the department, unit, lesson and teacher imports read earlier
    /// imported faculties, departments and unit terms from it.
    /// </summary>
    private readonly ISyncStore Store;

    public GaldarelClient(ISyncStore db, SyncOptions sync, GaldarelOptions options, ILogger logger)
    {
        Logger = logger;
        Store = db;
        Options = options;
        SyncOptions = sync;
    }

    public void Load(SyncStoreOptions options)
    {
        Store.Load(options);
    }

    /// <summary>
    /// Replaces result.Items with the parsed faculty rows, using the row key as both ImportKey and
    /// FacultyCode and tagging each with the configured calendar.
    /// </summary>
    public async Task FacultyAsync(FacultyIR result)
    {
        try
        {
            result.Items = new List<FacultyIV>();
            var url = Options.ApiUrl + "/webServisFakulteListesi.php";
            result.Items = new List<FacultyIV>();
            var list = await RowsAsync(url);
            foreach (var item in list)
            {
                // A row is kept only when splitting on "#" gives exactly two parts, so a row with
                // no "#", with a second "#", or the empty piece after a final "<br>" is skipped.
                var s = item.Split("#");
                if (s.Length == 2)
                {
                    var model = new FacultyIV
                    {
                        CalendarId = SyncOptions.CalendarId,
                        ImportKey = s[0],
                        FacultyCode = s[0],
                        FacultyName = s[1]
                    };
                    // Rows whose name equals either of these two strings are dropped from the
                    // result.
                    if (model.FacultyName != "BİLİNMİYOR" && model.FacultyName != "ESKİ MEZUNLAR")
                    {
                        result.Items.Add(model);
                    }
                }
            }

            // Reached only when every request and row completed without throwing; any exception
            // goes to OnError and skips this line.
            result.Loaded = true;
        }
        catch (Exception e)
        {
            result.OnError(e);
        }
    }

    public async Task DepartmentAsync(DepartmentIR result)
    {
        try
        {
            result.Items = new List<DepartmentIV>();
            // Each service row is matched to a stored faculty by ImportKey; rows with no match are
            // skipped, so nothing is produced until faculties have been imported.
            var facultyList = Store.FacultyList(result.FacultyId);
            var list = await RowsAsync(Options.ApiUrl + "/webServisFakulteListesi.php");
            foreach (var item in list)
            {
                var s = item.Split("#");
                if (s.Length == 2)
                {
                    var faculty = facultyList.FirstOrDefault(t => t.ImportKey == s[0]);
                    if (faculty != null)
                    {
                        var department = new DepartmentIV
                        {
                            FacultyId = faculty.FacultyId,
                            FacultyName = faculty.FacultyName,
                            ImportKey = s[0],
                            DepartmentCode = s[0],
                            DepartmentName = s[1]
                        };
                        if (department.DepartmentName != "BİLİNMİYOR" && department.DepartmentName != "ESKİ MEZUNLAR")
                        {
                            result.Items.Add(department);
                        }
                    }
                }
            }

            result.Loaded = true;
        }
        catch (Exception e)
        {
            result.OnError(e);
        }
    }

    public async Task UnitAsync(UnitIR result)
    {
        try
        {
            result.Items = new List<UnitIV>();
            // Issues one request per stored department, passing its ImportKey as the query value,
            // and copies the department and faculty ids and names onto every unit.
            var departmentList = Store.DepartmentList(result.FacultyId, result.DepartmentId);
            foreach (var department in departmentList)
            {
                var list = await RowsAsync(Options.ApiUrl + "/webServisBolumListesi.php?fakulteKodu=" + department.ImportKey);
                foreach (var item in list)
                {
                    var s = item.Split("#");
                    if (s.Length == 2)
                    {
                        var unit = new UnitIV
                        {
                            FacultyId = department.FacultyId,
                            FacultyName = department.FacultyName,
                            DepartmentId = department.DepartmentId,
                            DepartmentName = department.DepartmentName,
                            ImportKey = s[0],
                            UnitCode = s[0],
                            UnitName = s[1]
                        };
                        if (unit.UnitName != "BİLİNMİYOR" && unit.UnitName != "ESKİ MEZUNLAR")
                        {
                            result.Items.Add(unit);
                        }
                    }
                }
            }

            result.Loaded = true;
        }
        catch (Exception e)
        {
            result.OnError(e);
        }
    }

    public async Task LessonAsync(LessonIR result)
    {
        // There is no try block here, so a failed request propagates to the caller, and rows are
        // appended to whatever result.Items already holds.
        var unitTerms = Store.UnitTerms(result.FacultyId, result.DepartmentId, result.UnitId);
        foreach (var unitTerm in unitTerms)
        {
            // A unit term lacking any of TermId, Year, TermNo or ImportKey is skipped without a
            // message.
            if (unitTerm.TermId.HasValue && unitTerm.Year.HasValue && unitTerm.TermNo.HasValue && !string.IsNullOrEmpty(unitTerm.ImportKey))
            {
                var url = Options.ApiUrl + $"/webServisDersListesi.php?yil={unitTerm.Year}&donem={unitTerm.TermNo}&progid={unitTerm.ImportKey}";
                var list = await ContentListAsync<BrivoviaDers>(url);
                result.Items.AddRange(list.Select(s => new LessonIV
                {
                    LessonCode = s.DERS_KODU,
                    LessonKey = s.DERS_HAR_ID,
                    LessonName = s.DERS_ADI,
                    Branch = s.DERS_SUBE_KOD,
                    FacultKey = s.FAK_KOD,
                    FacultyName = s.FAK_AD,
                    DepartmentKey = s.FAK_KOD,
                    DepartmentName = s.FAK_AD,
                    UnitKey = s.PROG_ID,
                    UnitName = s.PROG_AD,
                    Semester = s.SINIF.ToInt(),
                    Credit = s.KREDI.ToInt(),
                    Teacher = s.OGRETIM_ELEMANI_TC,
                    TeacherName = s.OGRETIM_ELEMANI,
                    Valid = true
                }).ToList());
            }
        }
        result.Loaded = true;
    }

    /// <summary>
    /// Always returns an empty list with Loaded false and a fixed message; awaiting Task.FromResult
    /// only keeps the method async.
    /// </summary>
    public async Task OrganizationAsync(OrgIR result)
    {
        try
        {
            result.Items = new List<OrgIV>();
            result.Loaded = false;
            result.ImportMessage = "İşlev desteklenmiyor";
        }
        catch (Exception e)
        {
            result.OnError(e);
        }

        await Task.FromResult(result);
    }

    public async Task EnrollmentAsync(EnrollmentImport result)
    {
        try
        {
            result.Items = new List<SStudent>();
            // Lesson code and key are appended as they are, without URL escaping.
            var url = Options.ApiUrl + "/webServisDersOgrenciListesi.php?dersKodu=" + result.LessonCode + "&dersHarID=" + result.LessonKey;
            var list = await ContentListAsync<BrivoviaOgrenci>(url);

            foreach (var s in list)
            {
                // The password source is the identity number if it has at least five characters,
                // else the student number under the same rule, else this fixed string; e.g. a
                // three-character identity number and a seven-character student number give the
                // student number. The chosen value is hashed with EncryptHash.
                var pwd = "12345";
                if (s.TCKIMLIKNO != null && s.TCKIMLIKNO != "" && s.TCKIMLIKNO.Length >= 5)
                {
                    pwd = s.TCKIMLIKNO;
                }
                else if (s.OGR_NO != null && s.OGR_NO != "" && s.OGR_NO.Length >= 5)
                {
                    pwd = s.OGR_NO;
                }
                // Every student gets the same fixed birth date, and the student number doubles as
                // the user name.
                var student = new SStudent
                {
                    FacultyName = s.FAKULTE,
                    DepartmentName = s.PROGRAM,
                    LessonKey = s.DERS_HAR_ID,
                    LessonCode = s.DERS_KOD,
                    LessonName = s.DERS_AD,
                    Branch = s.SUBE_KOD,
                    StudentNo = s.OGR_NO,
                    IdentityNo = s.TCKIMLIKNO,
                    Name = s.ADI,
                    Surname = s.SOYADI,
                    Gender = s.KIMLIK_CINSIYET_ID == "0" ? 2 : 1,
                    Email = s.EPOSTA1,

                    PasswordHash = pwd.EncryptHash(),
                    UName = s.OGR_NO,
                    BirthDate = new DateTime(1980, 1, 1),
                    PhotoUrl = s.FOTO_URL,
                    PhoneNumber = s.GSM1,
                };

                student.LessonId = result.LessonId;
                // GroupId is overwritten only when the request names a group, so otherwise it
                // keeps the SStudent default.
                if (result.GroupId.HasValue)
                {
                    student.GroupId = result.GroupId;
                }

                result.Items.Add(student);
            }

            result.Loaded = true;
        }
        catch (Exception e)
        {
            result.OnError(e);
        }
    }

    public async Task TeacherAsync(TeacherIR result)
    {
        // Reads unit terms with the faculty and unit filters only, then issues one lesson-list
        // request per term.
        var unitTerms = Store.UnitTerms(result.FacultyId, result.UnitId);
        foreach (var unitTerm in unitTerms)
        {
            if (unitTerm.TermId.HasValue && unitTerm.Year.HasValue && unitTerm.TermNo.HasValue && !string.IsNullOrEmpty(unitTerm.ImportKey))
            {
                var url = Options.ApiUrl + $"/webServisDersListesi.php?yil={unitTerm.Year}&donem={unitTerm.TermNo}&progid={unitTerm.ImportKey}";
                var list = await ContentListAsync<BrivoviaDers>(url);
                // When a lesson key is supplied, only rows with that exact DERS_HAR_ID are kept
                // for this term.
                if (!string.IsNullOrEmpty(result.LessonKey))
                {
                    list = list.Where(t => t.DERS_HAR_ID == result.LessonKey).ToList();
                }
                result.Items.AddRange(list.Select(s => new TeacherIV
                {
                    LessonCode = s.DERS_KODU,
                    LessonKey = s.DERS_HAR_ID,
                    LessonName = s.DERS_ADI,
                    GroupName = s.DERS_SUBE_KOD,
                    FacultyKey = s.FAK_KOD,
                    FacultyName = s.FAK_AD,
                    UnitKey = s.PROG_ID,
                    UnitName = s.PROG_AD,
                    CourseKey = s.DERS_KODU,
                    CourseCode = s.DERS_KODU,
                    CourseName = s.DERS_ADI,
                    UName = s.OGRETIM_ELEMANI_TC,
                    IdentityNo = s.OGRETIM_ELEMANI_TC,
                    Valid = true
                }).ToList());
            }
            else
            {
                // Flags the result without stopping the loop; a later complete term does not reset
                // Imported, and Loaded is still set to true below.
                result.Imported = false;
                result.ImportMessage = "Gerekli veriler eksik !";
            }
        }
        result.Loaded = true;
    }

    /// <summary>
    /// Fetches students for one lesson synchronously from the fixed site URL rather than
    /// Options.ApiUrl, copying the course's sync and course ids onto each row.
    /// </summary>
    public static List<SStudent> StudentList(SCourse course, SLesson lesson)
    {
        var studentList = new List<SStudent>();
        var list = GaldarelHelper.ContentList<BrivoviaOgrenci>(GaldarelHelper.StudentUrl2(lesson.LessonCode, lesson.LessonKey)).ToList();
        foreach (var s in list)
        {
            var pwd = "12345";
            if (s.TCKIMLIKNO != null && s.TCKIMLIKNO != "" && s.TCKIMLIKNO.Length >= 5)
            {
                pwd = s.TCKIMLIKNO;
            }
            else if (s.OGR_NO != null && s.OGR_NO != "" && s.OGR_NO.Length >= 5)
            {
                pwd = s.OGR_NO;
            }
            // course.SyncId.Value throws InvalidOperationException when SyncId has no value.
            var student = new SStudent
            {
                SyncId = course.SyncId.Value,
                CourseId = course.CourseId,
                FacultyName = s.FAKULTE,
                DepartmentName = s.PROGRAM,
                LessonKey = s.DERS_HAR_ID,
                LessonCode = s.DERS_KOD,
                LessonName = s.DERS_AD,
                Branch = s.SUBE_KOD,
                StudentNo = s.OGR_NO,
                IdentityNo = s.TCKIMLIKNO,
                Name = s.ADI,
                Surname = s.SOYADI,
                Gender = s.KIMLIK_CINSIYET_ID == "0" ? 2 : 1,
                Email = s.EPOSTA1,
                PasswordHash = pwd.EncryptHash(),
                UName = s.OGR_NO,
                BirthDate = new DateTime(1980, 1, 1),
                PhotoUrl = s.FOTO_URL,
                PhoneNumber = s.GSM1,

            };

            student.LessonId = lesson.LessonId;
            // Unlike EnrollmentAsync, this also copies GroupName when the lesson has a group.
            if (lesson.GroupId.HasValue)
            {
                student.GroupId = lesson.GroupId;
                student.GroupName = lesson.GroupName;
            }
            studentList.Add(student);
        }
        return studentList;
    }

    /// <summary>
    /// Issues one blocking request per lesson in course.Lessons and concatenates all students; the
    /// same student appears once per lesson they are in.
    /// </summary>
    public static List<SStudent> StudentList(SCourse course)
    {
        var studentList = new List<SStudent>();
        foreach (var lesson in course.Lessons)
        {
            var list = GaldarelHelper.ContentList<BrivoviaOgrenci>(GaldarelHelper.StudentUrl2(lesson.LessonCode, lesson.LessonKey)).ToList();
            foreach (var s in list)
            {
                var pwd = "12345";
                if (s.TCKIMLIKNO != null && s.TCKIMLIKNO != "" && s.TCKIMLIKNO.Length >= 5)
                {
                    pwd = s.TCKIMLIKNO;
                }
                else if (s.OGR_NO != null && s.OGR_NO != "" && s.OGR_NO.Length >= 5)
                {
                    pwd = s.OGR_NO;
                }
                var student = new SStudent
                {
                    SyncId = course.SyncId.Value,
                    CourseId = course.CourseId,
                    FacultyName = s.FAKULTE,
                    DepartmentName = s.PROGRAM,
                    LessonKey = s.DERS_HAR_ID,
                    LessonCode = s.DERS_KOD,
                    LessonName = s.DERS_AD,
                    Branch = s.SUBE_KOD,
                    StudentNo = s.OGR_NO,
                    IdentityNo = s.TCKIMLIKNO,
                    Name = s.ADI,
                    Surname = s.SOYADI,
                    Gender = s.KIMLIK_CINSIYET_ID == "0" ? 2 : 1,
                    Email = s.EPOSTA1,
                    PasswordHash = pwd.EncryptHash(),
                    UName = s.OGR_NO,
                    BirthDate = new DateTime(1980, 1, 1),
                    PhotoUrl = s.FOTO_URL,
                    PhoneNumber = s.GSM1,
                };

                student.LessonId = lesson.LessonId;
                if (lesson.GroupId.HasValue)
                {
                    student.GroupId = lesson.GroupId;
                    student.GroupName = lesson.GroupName;
                }
                studentList.Add(student);
            }
        }
        // ToList returns a new list with the same elements.
        return studentList.ToList();
    }

    /// <summary>
    /// Keeps only rows whose DERS_HAR_ID equals the requested key and maps them to StudentImport
    /// without password, user name or contact details beyond email.
    /// </summary>
    public static List<StudentImport> LessonStudents(string code, string key)
    {
        return GaldarelHelper.ContentList<BrivoviaOgrenci>(GaldarelHelper.StudentUrl2(code, key)).Where(s => s.DERS_HAR_ID == key)
            .Select(s => new StudentImport
            {
                FacultyName = s.FAKULTE,
                DepartmentName = s.PROGRAM,
                LessonKey = s.DERS_HAR_ID,
                LessonCode = s.DERS_KOD,
                LessonName = s.DERS_AD,
                Branch = s.SUBE_KOD,
                StudentNo = s.OGR_NO,
                IdentityNo = s.TCKIMLIKNO,
                Name = s.ADI,
                Surname = s.SOYADI,
                Gender = s.KIMLIK_CINSIYET_ID == "0" ? "M" : "F",
                Email = s.EPOSTA1
            }).ToList();
    }



    /// <summary>
    /// Creates a new HttpClient per call; because the URLs passed in are absolute, BaseAddress does
    /// not change the request, and a response over MaxResponseContentBufferSize bytes makes
    /// GetStringAsync throw.
    /// </summary>
    public async Task<List<T>> ContentListAsync<T>(string url)
    {
        var httpClient = new HttpClient
        {
            MaxResponseContentBufferSize = 9999999,
            BaseAddress = new Uri(Options.ApiUrl)
        };
        var json = await httpClient.GetStringAsync(url);
        // Bodies without "[{" have every "[" turned into "[{" and every "]" into "}]"; an empty
        // "[]" thus becomes "[{}]", which deserializes to one item with all properties null.
        if (!json.Contains("[{"))
        {
            json = json.Replace("[", "[{").Replace("]", "}]");
        }
        // Either of these two fixed strings as the whole body means no rows, and an empty list is
        // returned.
        if (json != "Ã–ÄŸrenci Yok" && json != "Ders Yok")
        {
            try
            {
                return System.Text.Json.JsonSerializer.Deserialize<List<T>>(json);
            }
            catch (Exception e)
            {
                // Deserialization failures are logged and turned into an empty list, while HTTP
                // failures from GetStringAsync propagate to the caller.
                Logger.LogError(e, "GaldarelClient.ContentListAsync.Error");
            }
        }
        return new List<T>();
    }

    /// <summary>
    /// Splits the page body on the literal "&lt;br&gt;"; an empty body gives an empty array rather
    /// than one empty row.
    /// </summary>
    public static async Task<string[]> RowsAsync(string url)
    {
        var content = await ContentAsync(url);
        if (!string.IsNullOrEmpty(content))
        {
            return System.Text.RegularExpressions.Regex.Split(content, "<br>");
        }
        return new string[] { };
    }

    /// <summary>
    /// Returns everything after the first "&lt;/head&gt;" with all newlines and semicolons removed.
    /// </summary>
    public static async Task<string> ContentAsync(string url)
    {
        var httpClient = new HttpClient();
        var html = await httpClient.GetStringAsync(url);
        // Adding 7 skips the marker's seven characters; when the marker is absent IndexOf gives
        // -1, so i is 6 and only the first six characters are dropped.
        var i = html.IndexOf("</head>") + 7;
        return html.Substring(i, html.Length - i).Replace("\n", "").Replace(";", "");
    }

}

/// <summary>
/// Blocking counterparts of the client's fetch helpers, bound to the fixed SiteUrl instead of
/// configured options; each call waits on .Result.
/// </summary>
public static class GaldarelHelper
{
    /// <summary>
    /// Base address for StudentUrl2 and for ContentList's HttpClient.
    /// </summary>
    public const string SiteUrl = "http://ubs.university.example/webServis/";

    public static string StudentUrl2(string lessonCode, string lessonKey)
    {
        return SiteUrl + "webServisDersOgrenciListesi.php?dersKodu=" + lessonCode + "&dersHarID=" + lessonKey;
    }

    /// <summary>
    /// Same body extraction as ContentAsync, but waits synchronously for the response.
    /// </summary>
    public static string Content(string url)
    {
        var httpClient = new HttpClient();
        var html = httpClient.GetStringAsync(url).Result;
        var i = html.IndexOf("</head>") + 7;
        return html.Substring(i, html.Length - i).Replace("\n", "").Replace(";", "");
    }

    /// <summary>
    /// Same brace patching and empty-marker checks as ContentListAsync, but deserialization errors
    /// are discarded without logging and an empty list is returned.
    /// </summary>
    public static List<T> ContentList<T>(string url)
    {
        var httpClient = new HttpClient
        {
            BaseAddress = new Uri(SiteUrl)
        };
        var json = httpClient.GetStringAsync(url).Result;
        if (!json.Contains("[{"))
        {
            json = json.Replace("[", "[{").Replace("]", "}]");
        }
        if (json != "Ã–ÄŸrenci Yok" && json != "Ders Yok")
        {
            try
            {
                return System.Text.Json.JsonSerializer.Deserialize<List<T>>(json);
            }
            catch (Exception)
            {
            }
        }
        return new List<T>();
    }

    /// <summary>
    /// Same "&lt;br&gt;" splitting as RowsAsync, built on the blocking Content call.
    /// </summary>
    public static string[] Rows(string url)
    {
        var content = Content(url);
        if (!string.IsNullOrEmpty(content))
        {
            return System.Text.RegularExpressions.Regex.Split(content, "<br>");
        }
        return new string[] { };
    }

}
