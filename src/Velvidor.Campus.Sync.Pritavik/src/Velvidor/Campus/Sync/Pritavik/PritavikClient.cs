/*
 * Pulls faculty, department, program, lesson, instructor and student lists from a generated
 * service client and maps them into import records, linking each level to rows the ISyncStore
 * already holds. Every request is built by DataParemeter from a year, a term, an optional group id
 * and the configured credentials. The levels depend on one another through the store: departments
 * match stored faculties, units match stored faculties and departments, lessons match stored units
 * and their terms, and instructors and enrollments start from stored lessons. So each level links
 * only after the level above it has been saved. Most methods fill result.Items, set Loaded and
 * pass any exception to result.OnError.
 */
using s = Velvidor.Campus.SStudent;
using UTerm = Velvidor.Campus.UnitTerm;

namespace Velvidor.Campus.Sync.Pritavik;

public class PritavikClient : ISyncClient
{
    /// <summary>
    /// The generated service client, bound to Options.ApiUrl in the constructor and shared by every
    /// request this instance makes.
    /// </summary>
    readonly RenriTor.EKampusObsEntegrasyonServisClient Client;
    readonly PritavikOptions Options;
    readonly SyncOptions SyncOptions;
    /// <summary>
    /// Holds the already imported calendars, faculties, departments, units and lessons that the
    /// import methods look up to fill ids and names.
    /// </summary>
    readonly ISyncStore Store;

    public PritavikClient(ISyncStore store, SyncOptions sync, PritavikOptions brivovia)
    {
        Store = store;
        Options = brivovia;
        SyncOptions = sync;
        Client = new(RenriTor.EKampusObsEntegrasyonServisClient.EndpointConfiguration.EKampusObsEntegrasyonServisPort, Options.ApiUrl);
    }

    public void Load(SyncStoreOptions options)
    {
        // Forwards to the store only; no service call is made here.
        Store.Load(options);
    }

    /// <summary>
    /// Uses Options.DefaultYear and Options.DefaultTerm, so callers without a lesson period, such
    /// as the instructor fallback and EnrollmentAsync3, query the configured default period.
    /// </summary>
    public RenriTor.obsDataIstek DataParemeter(string? groupId = null)
    {
        return DataParemeter(Options.DefaultYear, Options.DefaultTerm, groupId);
    }

    public RenriTor.obsDataIstek DataParemeter(int Year, int Term, string? groupId = null)
    {
        // Term is shifted down by one for donemTur, so Term 1 is sent as 0 and Term 2 as 1. The
        // matching Specified flags are set with each value because the generated serializer omits
        // a value type whose Specified flag is false.
        RenriTor.obsDataIstek req = new()
        {
            yil = Year,
            yilSpecified = true,
            donemTur = Term - 1,
            donemTurSpecified = true,
            authentication = new RenriTor.authentication
            {
                firmaKodu = 1,
                kullaniciKodu = Options.UserName,
                kullaniciSifresi = Options.Password,
            }
        };
        // A null or empty groupId leaves grupId unset. Otherwise long.Parse throws on a
        // non-numeric key, and each caller that passes a group id has a catch that turns this into
        // OnError.
        if (!string.IsNullOrEmpty(groupId))
        {
            req.grupId = long.Parse(groupId);
            req.grupIdSpecified = true;
        }
        return req;
    }

    public async Task FacultyAsync(FacultyIR result)
    {
        try
        {
            result.Items = [];
            // CalendarId.Value throws when no calendar id is configured, and the catch below
            // reports it. Every faculty is stamped with this one calendar.
            var calendar = Store.CalendarFind(SyncOptions.CalendarId.Value);
            var res = await Client.fakulteListeleAsync();

            if (res != null && res.fakulteData != null)
            {
                // Grouping on code and name collapses repeated rows for the same faculty into one
                // item. A code that appears with two different names still yields two items.
                foreach (var fakulte in res.fakulteData.GroupBy(g => new { Key = g.fakulteKodu, Name = g.fakulteAdi }).ToList())
                {
                    // Codes of zero or below are skipped.
                    if (fakulte.Key.Key > 0)
                    {
                        FacultyIV faculty = new()
                        {
                            CalendarId = calendar.CalendarId,
                            CalendarName = calendar.Name,
                            ImportKey = fakulte.Key.Key.ToString(),
                            FacultyCode = fakulte.Key.Key.ToString(),
                            FacultyName = fakulte.Key.Name.Trim()
                        };
                        result.Items.Add(faculty);
                    }
                }
            }
            // Loaded is set even when the service returned no faculty data, so an empty list still
            // counts as loaded.
            result.Loaded = true;
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
    }

    public async Task DepartmentAsync(DepartmentIR result)
    {
        try
        {
            result.Items = [];

            var res = await Client.bolumListeleAsync(); ;
            var bolumler = res.bolumData;
            // Rows are processed only when the response holds at least two departments. A
            // single-row or empty answer leaves Items empty and Loaded unset.
            if (bolumler != null && bolumler.Length > 1)
            {
                // Only faculties already in the store are used. A department row is kept only when
                // its fakulteKodu, as text, equals that faculty's ImportKey, so faculties must be
                // imported first.
                foreach (var faculty in Store.FacultyList(result.FacultyId))
                {
                    foreach (var fakulte in bolumler
                                                .Where(t => t.fakulteKodu.ToString() == faculty.ImportKey)
                                                .GroupBy(g => new { Key = g.bolumKodu, Name = g.bolumAdi })
                                                .ToList())
                    {
                        if (fakulte.Key.Key > 0)
                        {
                            DepartmentIV department = new()
                            {
                                FacultyId = faculty.FacultyId,
                                FacultyName = faculty.FacultyName,
                                FacultyKey = faculty.ImportKey,
                                ImportKey = fakulte.Key.Key.ToString(),
                                DepartmentCode = fakulte.Key.Key.ToString(),
                                DepartmentName = fakulte.Key.Name.Trim()
                            };
                            result.Items.Add(department);
                        }
                    }
                    // Loaded is set inside the faculty loop, so it stays unset when the store
                    // returns no faculty.
                    result.Loaded = true;
                }
            }
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
    }

    public async Task UnitAsync(UnitIR result)
    {
        try
        {
            result.Items = [];

            var res = await Client.programListeleAsync();
            var programlar = res.programData;
            // As with departments, at least two program rows are needed before any unit is built.
            if (programlar != null && programlar.Length > 1)
            {
                var faculties = Store.FacultyList(result.FacultyId);
                var departments = Store.DepartmentList();

                // Each program row becomes a UnitIV first. A bolumKodu of zero or below leaves
                // DepartmentKey null, which selects the fallback lookup further down.
                foreach (var program in programlar.Select(item => new UnitIV
                {
                    FacultyKey = item.fakulteKodu.ToString(),
                    DepartmentKey = item.bolumKodu > 0 ? item.bolumKodu.ToString() : null,
                    ImportKey = item.programKodu.ToString(),
                    UnitName = item.programAdi.ToString(),
                    UnitCode = item.programKodu.ToString()
                }).ToList())
                {
                    // A unit whose faculty key matches no stored faculty is still added, but it
                    // has no faculty or department ids.
                    var faculty = faculties.FirstOrDefault(t => t.ImportKey == program.FacultyKey);
                    if (faculty != null)
                    {
                        program.FacultyId = faculty.FacultyId;
                        program.FacultyName = faculty.FacultyName;
                        if (program.DepartmentKey != null)
                        {
                            // The department is searched by ImportKey alone in the full stored
                            // department list, not only within the matched faculty.
                            var department = departments.FirstOrDefault(t => t.ImportKey == program.DepartmentKey);
                            if (department != null)
                            {
                                program.DepartmentId = department.DepartmentId;
                                program.DepartmentName = department.DepartmentName;
                            }
                        }
                        else
                        {
                            // With no department code, the faculty code is tried as a department
                            // ImportKey. A department stored under the same key as its faculty
                            // therefore becomes the unit's department.
                            var department = departments.FirstOrDefault(t => t.ImportKey == program.FacultyKey);
                            if (department != null)
                            {
                                program.DepartmentId = department.DepartmentId;
                                program.DepartmentName = department.DepartmentName;
                            }
                        }
                    }

                    result.Items.Add(program);
                }
                result.Loaded = true;
            }
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
    }

    public async Task LessonAsync(LessonIR result)
    {
        // Both branches call LessonByProgramsAsync, so the faculty, department and unit filters
        // only narrow the store queries inside it.
        if (result.FacultyId.HasValue || result.DepartmentId.HasValue || result.UnitId.HasValue)
        {
            await LessonByProgramsAsync(result);
        }
        else
        {
            await LessonByProgramsAsync(result);
        }
    }

    /// <summary>
    /// Fetches lessons once per distinct year and term among the stored unit terms, then links them
    /// to units by program code. Errors from the service or the store are not caught here and reach
    /// the caller.
    /// </summary>
    public async Task LessonAllAsync(LessonIR result)
    {
        var units = Store.UnitList(result.FacultyId, result.DepartmentId, result.UnitId);

        var utrs = Store.UnitTerms(result.FacultyId, result.DepartmentId, result.UnitId);
        // Grouping on Year and TermNo and taking the first entry keeps one unit term per period,
        // so each period is requested once.
        foreach (var utr in utrs.GroupBy(u => new { u.Year, u.TermNo }).Select(g => g.First()))
        {

            var res = await Client.dersListeleAsync(DataParemeter(utr.Year!.Value, utr.TermNo!.Value));
            var cevap = res.dersDataCevap;
            if (cevap != null && cevap.basarili == true && cevap.dersDataList != null && cevap.dersDataList.Length > 0)
            {
                var lessons = cevap.dersDataList.Select(s =>
                {

                    LessonIV lesson = new()
                    {
                        UnitKey = s.programKodu.ToString(),
                        UnitName = s.programAdi.Trim(),
                        Year = utr.Year!.Value,
                        Term = utr.TermNo!.Value,
                        CourseKey = s.dersKodu.Trim(),
                        LessonCode = s.dersKodu.Trim(),
                        LessonKey = s.grupId.ToString(),
                        LessonName = s.dersAdi.Trim(),
                        Branch = s.grupAdi,
                        Teacher = s.egitmenId.ToString(),
                        Semester = s.yariyil,
                        ECTS = 0,
                        Credit = 0,
                        Valid = true
                    };
                    return lesson;
                }).ToList();

                // The lessons are added before the loop below edits them. Because LessonIV is a
                // class, the branch letters and faculty fields set afterwards also appear in
                // result.Items.
                result.Items.AddRange(lessons);
                foreach (var item in lessons)
                {
                    // A numeric branch name is turned into a letter by adding 64 to its value: "1"
                    // gives 65, which is 'A', and "2" gives 'B'. Non-numeric names are kept as
                    // sent.
                    if (int.TryParse(item.Branch, out var tt))
                    {
                        item.Branch = Convert.ToChar(Convert.ToInt32(item.Branch) + 64).ToString();
                    }

                    // Units are matched on ImportKey, which UnitAsync fills from programKodu, the
                    // same code stored here in UnitKey.
                    var unit = units.FirstOrDefault(t => t.ImportKey == item.UnitKey);
                    if (unit != null)
                    {
                        item.FacultyId = unit.FacultyId;
                        item.FacultyName = unit.FacultyName;
                        item.DepartmentId = unit.DepartmentId;
                        item.DepartmentName = unit.DepartmentName;
                    }
                }
            }

            }
        result.Loaded = true;

    }

    /// <summary>
    /// Collects the distinct year and term pairs of the stored unit terms, drops pairs that lack
    /// either part, and calls dersListeleAsync once per pair. For example, unit terms 1, 1 and 2 of
    /// one year give two calls. A lesson whose program is not among the filtered units is still
    /// added, but without unit or faculty ids.
    /// </summary>
    public async Task LessonByProgramsAsync(LessonIR result)
    {
        var units = Store.UnitList(result.FacultyId, result.DepartmentId, result.UnitId);
        var utrs = Store.UnitTerms(result.FacultyId, result.DepartmentId, result.UnitId)
                        .GroupBy(t => new { t.Year, t.TermNo })
                        .Where(t => t.Key.Year.HasValue && t.Key.TermNo.HasValue)
                        .Select(t => t.Key).ToList();

        foreach (var utr in utrs)
        {
            // No group id is passed, so the request is not narrowed to a single group.
            var res = await Client.dersListeleAsync(DataParemeter(utr.Year!.Value, utr.TermNo!.Value));

            var cevap = res.dersDataCevap;
            if (cevap != null && cevap.basarili == true && cevap.dersDataList != null && cevap.dersDataList.Length > 0)
            {
                var lessons = cevap.dersDataList.Select(s =>
                {

                    LessonIV lesson = new()
                    {
                        UnitKey = s.programKodu.ToString(),
                        UnitName = s.programAdi.Trim(),
                        Year = utr.Year!.Value,
                        Term = utr.TermNo!.Value,
                        CourseKey = s.dersKodu.Trim(),
                        LessonCode = s.dersKodu.Trim(),
                        LessonKey = s.grupId.ToString(),
                        LessonName = s.dersAdi.Trim(),
                        Branch = s.grupAdi,
                        Teacher = s.egitmenId.ToString(),
                        Semester = s.yariyil,
                        ECTS = 0,
                        Credit = 0,
                        Valid = true
                    };
                    return lesson;
                }).ToList();



                foreach (var item in lessons)
                {
                    // Same branch conversion as in LessonAllAsync: "3" becomes 'C'.
                    if (int.TryParse(item.Branch, out var tt))
                    {
                        item.Branch = Convert.ToChar(Convert.ToInt32(item.Branch) + 64).ToString();
                    }

                    var unit = units.FirstOrDefault(t => t.ImportKey == item.UnitKey);
                    if (unit != null)
                    {
                        item.UnitId = unit.UnitId;
                        item.FacultyId = unit.FacultyId;
                        item.FacultyName = unit.FacultyName;
                        item.DepartmentId = unit.DepartmentId;
                        item.DepartmentName = unit.DepartmentName;
                    }

                    // Items is appended to rather than replaced, so it must already exist. Lessons
                    // from every period end up in one list.
                    result.Items.Add(item);
                }

            }

        }
        // Loaded is set even when no period returned lessons.
        result.Loaded = true;

    }

    public async Task OrganizationAsync(OrgIR result)
    {
        // Completes at once and leaves result untouched.
        await Task.CompletedTask;
    }
    /// <summary>
    /// Lists the students of one group for the configured default year and term, with LessonKey as
    /// the group id. Each record is built by the StudentParse overload that reads lesson data from
    /// the response row itself.
    /// </summary>
    public async Task EnrollmentAsync3(EnrollmentImport result)
    {
        try
        {
            result.Items = [];
            var cevap = (await Client.dersEgitmenOgrenciListeleAsync(DataParemeter(result.LessonKey))).dersEgitmenOgrenciDataCevap;
            if (cevap != null && cevap.basarili == true && cevap.dersEgitmenOgrenciDataList != null)
            {
                foreach (var student in cevap.dersEgitmenOgrenciDataList)
                {
                    result.Items.Add(StudentParse(student));
                }
            }
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
    }
    public async Task EnrollmentAsync(EnrollmentImport result)
    {
        try
        {
            result.Items = [];
            // Sends the lesson's own year and term, with LessonKey as the group id.
            var cevap = (await Client.ogrenciListeleAsync(DataParemeter(result.Year, result.Term, result.LessonKey))).ogrenciDataCevap;
            if (cevap != null && cevap.basarili == true && cevap.ogrenciDataList != null)
            {
                // LessonId must be set; reading Value on null throws and the catch reports it.
                // Lesson key, name and branch come from the stored lesson rather than from each
                // response row, so students carry the stored branch letter.
                var lesson = Store.LessonInfo(result.LessonId!.Value);
                foreach (var student in cevap.ogrenciDataList)
                {
                    result.Items.Add(StudentParse(lesson.LessonKey, lesson.LessonName, lesson.Branch, student));
                }
            }
            result.Loaded = true;
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
    }

    /// <summary>
    /// The hashed value is the trimmed tcKimlikNo when it has at least five characters, else the
    /// trimmed ogrenciNo under the same rule, else the fixed default string. The whole value is
    /// used, unlike in the other StudentParse overload.
    /// </summary>
    public static s StudentParse(RenriTor.dersEgitmenOgrenciData s)
    {
        var eposta = "12345";
        if (s.tcKimlikNo != null && s.tcKimlikNo != "" && s.tcKimlikNo.Length >= 5)
        {
            eposta = s.tcKimlikNo.Trim();

        }
        else if (s.ogrenciNo != null && s.ogrenciNo != "" && s.ogrenciNo.Length >= 5)
        {
            eposta = s.ogrenciNo.Trim();
        }

        return new s
        {
            UnitName = s.programAdi,
            LessonKey = s.grupId.ToString(),
            LessonName = s.dersAdi?.Trim(),
            ImportKey = s.ogrenciId.ToString(),
            Email = s.ogrenciEposta?.Trim(),
            UName = s.ogrenciNo?.Trim(),
            StudentNo = s.ogrenciNo?.Trim(),
            IdentityNo = s.tcKimlikNo?.Trim(),
            Name = s.ogrenciAd?.Trim(),
            Surname = s.ogrenciSoyad?.Trim(),
            Gender = s.cinsiyet,
            PasswordHash = CryptoHelper.EncryptHash(eposta)
        };
    }
    /// <summary>
    /// Queries instructors for each stored lesson that matches the filters, using that lesson's
    /// year, term and key as the group id.
    /// </summary>
    public async Task TeacherAsync(TeacherIR result)
    {

        try
        {
            result.Items = [];
            var lessons = Store.LessonList(result.FacultyId, result.UnitId, result.CourseId, result.GroupId, result.LessonId, result.LessonKey);
            foreach (var lesson in lessons)
            {
                var res = await Client.egitmenListeleAsync(DataParemeter(lesson.Year, lesson.Term, lesson.LessonKey));
                var cevap = res.egitmenDataCevap;
                if (cevap != null && cevap.basarili == true && cevap.egitmenDataList != null && cevap.egitmenDataList.Length > 0)
                {
                    foreach (var s in cevap.egitmenDataList)
                    {
                        result.Items.Add(TeacherParse(lesson, s));
                    }
                }
            }
            // Only when no lesson produced any instructor is one call made for the default period
            // without a group. Those records carry no lesson, unit or faculty fields.
            if (result.Items.Count <= 0)
            {
                var rest = await Client.egitmenListeleAsync(DataParemeter());
                var resultTeach = rest.egitmenDataCevap;

                if (resultTeach != null && resultTeach.basarili == true && resultTeach.egitmenDataList != null && resultTeach.egitmenDataList.Length > 0)
                {
                    foreach (var s in resultTeach.egitmenDataList)
                    {
                        result.Items.Add(TeacherParse(s));
                    }
                }
            }
            result.Loaded = true;
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
    }
    /// <summary>
    /// Always returns null without calling the service.
    /// </summary>
    public async Task<int?> TeacherFindAdd(TeacherIV teacher)
    {
        return null;
    }
    /// <summary>
    /// The password is the first five characters of egitmenEposta, then trimmed. An address shorter
    /// than five characters falls back to the fixed default. It is stored as is, while student
    /// records keep only a hash. UName is the trimmed address with one fixed mail domain removed,
    /// so addresses on other domains stay whole.
    /// </summary>
    public static TeacherIV TeacherParse(LessonInfo lesson, RenriTor.egitmenData s)
    {
        var password = "12345";
        if (s != null && !string.IsNullOrEmpty(s.egitmenEposta) && s.egitmenEposta.Length >= 5)
        {
            password = s.egitmenEposta[..5].Trim();
        }
        return new TeacherIV
        {
            FacultyId = lesson.FacultyId,
            FacultyName = lesson.FacultyName,
            UnitId = lesson.UnitId,
            UnitName = lesson.UnitName,
            CourseId = lesson.CourseId,
            CourseName = lesson.CourseName,
            GroupId = lesson.GroupId,
            LessonKey = lesson.LessonKey,
            LessonName = lesson.LessonName,
            GroupName = lesson.Branch,
            UserKey = s.egitmenId.ToString(),
            Email = s.egitmenEposta?.Trim(),
            UName = s.egitmenEposta?.Trim().Replace("@university.example", ""),
            Name = s.egitmenAdi?.Trim(),
            Surname = s.egitmenSoyadi?.Trim(),
            Gender = "E",
            Password = password,
        };
    }
    /// <summary>
    /// Same mapping as the overload above, without the lesson, unit and faculty fields.
    /// </summary>
    public static TeacherIV TeacherParse(RenriTor.egitmenData s)
    {
        var password = "12345";
        if (s != null && !string.IsNullOrEmpty(s.egitmenEposta) && s.egitmenEposta.Length >= 5)
        {
            password = s.egitmenEposta[..5].Trim();
        }
        return new TeacherIV
        {
            UserKey = s.egitmenId.ToString(),
            Email = s.egitmenEposta?.Trim(),
            UName = s.egitmenEposta?.Trim().Replace("@university.example", ""),
            Name = s.egitmenAdi?.Trim(),
            Surname = s.egitmenSoyadi?.Trim(),
            Gender = "E",
            Password = password
        };
    }
    /// <summary>
    /// The hashed value is everything after the first five characters of tcKimlikNo, trimmed.
    /// Failing that it is the first five characters of the trimmed ogrenciNo, and otherwise the
    /// fixed default. For example, "ABCDEFGH" as tcKimlikNo gives "FGH", and as ogrenciNo gives
    /// "ABCDE".
    /// </summary>
    public static s StudentParse(string lessonkey, string lessonname, string branch, RenriTor.ogrenciData s)
    {
        var password = "12345";
        if (s.tcKimlikNo != null && s.tcKimlikNo != "" && s.tcKimlikNo.Length >= 5)
        {
            password = s.tcKimlikNo.Substring(5).Trim();

        }
        else if (s.ogrenciNo!=null && s.ogrenciNo != "" && s.ogrenciNo.Length >= 5 )
        {
            password = s.ogrenciNo.Trim()[..5];
        }

        return new s
        {
            LessonKey = lessonkey,
            LessonName = lessonname,
            Branch = branch,
            ImportKey = s.ogrenciId.ToString(),
            Email = s.ogrenciEposta?.Trim(),
            UName = s.ogrenciNo?.Trim(),
            StudentNo = s.ogrenciNo?.Trim(),
            IdentityNo = s.tcKimlikNo?.Trim(),
            Name = s.ogrenciAd?.Trim(),
            Surname = s.ogrenciSoyad?.Trim(),
            Gender = s.cinsiyet,
            PasswordHash = CryptoHelper.EncryptHash(password)
        };
    }

    /// <summary>
    /// Completes at once and leaves result unchanged.
    /// </summary>
    public async Task TeacherInfo(TeacherIV result)
    {
        await Task.CompletedTask;
    }
}
