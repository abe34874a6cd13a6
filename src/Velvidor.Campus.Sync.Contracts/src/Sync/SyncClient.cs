/*
 * Fills import-result objects for faculties, departments, units, lessons, enrollments and
 * teachers. The two sources are the local store (ISyncStore), which supplies known faculties,
 * departments and unit terms, and the external helper (ISyncHelper), which fetches the rows. Each
 * method narrows its helper calls to the filters set on the result, tags the returned rows with
 * the store's names and ids, and marks the result Loaded. Faculty, department, unit and enrollment
 * loads catch any exception and pass it to result.OnError. Lesson and teacher loads let exceptions
 * escape to the caller and expect result.Items to exist already.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Velvidor.Campus.Models;

namespace Velvidor.Campus.Sync;

public partial class SyncClient : ISyncClient
{
    /// <summary>
    /// Supplied once through the constructor and never replaced.
    /// </summary>
    protected readonly SyncOptions Options;
    protected readonly ISyncStore Store;
    protected readonly ISyncHelper Helper;
    public SyncClient(ISyncStore store, SyncOptions syncOptions, ISyncHelper helper)
    {
        Store = store;
        Options = syncOptions;
        Helper = helper;
    }
    /// <summary>
    /// Passes the tenant and user context to the store. Call it before any method that reads from
    /// Store.
    /// </summary>
    public void Load(SyncStoreOptions options)
    {
        Store.Load(options);
    }
    #region FacultyAsync
    /// <summary>
    /// CalendarId.Value throws when no calendar is configured, and the catch then reports the error
    /// through OnError. Faculties with an empty name are dropped, and ImportKey is copied into
    /// FacultyCode.
    /// </summary>
    public virtual async Task FacultyAsync(FacultyIR result)
    {
        try
        {
            result.Items = new List<FacultyIV>();
            var c = Store.CalendarFind(Options.CalendarId.Value);

            var flist = await Helper.FacultyList();
            foreach (var f in flist)
                if (!string.IsNullOrEmpty(f.FacultyName))
                {
                    f.CalendarId = c.CalendarId;
                    f.CalendarName = c.Name;
                    f.FacultyCode = f.ImportKey;
                    result.Items.Add(f);
                }
            result.Loaded = true;
        }
        catch (Exception ex) { result.OnError(ex); }
    }
    #endregion
    #region DepartmentAsync
    /// <summary>
    /// With a FacultyId, the helper is called once per stored faculty using that faculty's
    /// ImportKey. Without one, a single call with null fetches every department.
    /// </summary>
    public virtual async Task DepartmentAsync(DepartmentIR result)
    {
        try
        {
            result.Items = new List<DepartmentIV>();
            if (result.FacultyId.HasValue)
            {
                var flist = Store.FacultyList(result.FacultyId);
                foreach (var f in flist)
                    result.Items.AddRange(await Helper.DepartmentList(f.ImportKey));
            }
            else result.Items.AddRange(await Helper.DepartmentList(null));
            result.Loaded = true;
        }
        catch (Exception ex) { result.OnError(ex); }
    }
    #endregion
    #region UnitAsync
    /// <summary>
    /// The helper is called once for each matching stored faculty. When a DepartmentId is set,
    /// every department that matches the result's ids is paired with each faculty. When neither
    /// filter is set, one call with two nulls fetches every unit.
    /// </summary>
    public virtual async Task UnitAsync(UnitIR result)
    {
        try
        {
            result.Items = new List<UnitIV>();
            if (result.FacultyId.HasValue || result.DepartmentId.HasValue)
            {
                var flist = Store.FacultyList(result.FacultyId);
                foreach (var faculty in flist)
                {
                    if (result.DepartmentId.HasValue)
                    {
                        var dlist = Store.DepartmentList(result.FacultyId, result.DepartmentId);
                        foreach (var department in dlist)
                            result.Items.AddRange(await Helper.UnitList(faculty.ImportKey, department.ImportKey));
                    }
                    else result.Items.AddRange(await Helper.UnitList(faculty.ImportKey, null));
                }
            }
            else result.Items.AddRange(await Helper.UnitList(null, null));
            result.Loaded = true;
        }
        catch (Exception ex) { result.OnError(ex); }
    }
    #endregion
    #region LessonAsync
    /// <summary>
    /// Lessons are always loaded per program. LessonAllAsync is a separate entry point.
    /// </summary>
    public virtual async Task LessonAsync(LessonIR result)
    {
        await LessonByProgramsAsync(result);
    }
    /// <summary>
    /// Unit terms are reduced to distinct (Year, TermNo) pairs, keeping the first unit of each, and
    /// the helper is called once per pair with no program key. For example, units with terms A, A
    /// and B give two calls. A null Year or TermNo throws when .Value is read.
    /// </summary>
    public virtual async Task LessonAllAsync(LessonIR result)
    {
        var units = Store.UnitTerms(result.FacultyId, result.DepartmentId, result.UnitId);
        foreach (var unit in units.GroupBy(u => new { u.Year, u.TermNo }).Select(g => g.First()))
        {
            var ls = await Helper.LessonList(unit.Year.Value, unit.TermNo.Value, null, null, null);
            if (ls != null && ls.Count > 0) result.Items.AddRange(ls);
        }
        result.Loaded = true;
    }
    /// <summary>
    /// Only units with a TermId, a Year, a TermNo and a non-empty ImportKey are queried, and each
    /// lesson gets that unit's faculty, department and unit. An incomplete unit sets Imported to
    /// false with a message, but the loop still carries on, so the result can be both Loaded and
    /// not Imported.
    /// </summary>
    public virtual async Task LessonByProgramsAsync(LessonIR result)
    {
        var units = Store.UnitTerms(result.FacultyId, result.DepartmentId, result.UnitId);
        foreach (var unit in units)
        {
            if (unit.TermId.HasValue && unit.Year.HasValue && unit.TermNo.HasValue && !string.IsNullOrEmpty(unit.ImportKey))
            {
                var ls = await Helper.LessonList(unit.Year.Value, unit.TermNo.Value, null, null, unit.ImportKey);
                if (ls != null && ls.Count > 0)
                    foreach (var l in ls)
                    {
                        l.FacultyId = unit.FacultyId;
                        l.FacultyName = unit.FacultyName;
                        l.DepartmentId = unit.DepartmentId;
                        l.DepartmentName = unit.DepartmentName;
                        l.UnitId = unit.UnitId;
                        l.UnitName = unit.UnitName;
                        result.Items.Add(l);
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
    #endregion
    #region EnrollmentAsync
    /// <summary>
    /// The helper's list replaces Items. User names and emails are lower-cased so later matching
    /// ignores case.
    /// </summary>
    public virtual async Task EnrollmentAsync(EnrollmentImport result)
    {
        try
        {
            result.Items = await Helper.StudentList(result.LessonKey);
            result.Items.ForEach(s =>
            {
                s.UName = s.UName?.ToLower();
                s.Email = s.Email?.ToLower();
                // A rule runs only when no hash is present, so existing hashes are kept. It uses
                // the identity number if it has at least five characters, otherwise the student
                // number under the same test, otherwise the fixed fallback. For example, an
                // IdentityNo of four characters falls through to StudentNo. The chosen value is
                // then hashed with CryptoHelper.EncryptHash.
                if (string.IsNullOrEmpty(s.PasswordHash))
                {
                    var pass = "12345";
                    if (s.IdentityNo != null && s.IdentityNo != "" && s.IdentityNo.Length >= 5) pass = s.IdentityNo;
                    else if (s.StudentNo != null && s.StudentNo != "" && s.StudentNo.Length >= 5) pass = s.StudentNo;
                    s.PasswordHash = CryptoHelper.EncryptHash(pass);
                }
            });
            result.Loaded = true;
        }
        catch (Exception ex) { result.OnError(ex); }
    }
    #endregion
    #region TeacherAsync
    public virtual async Task TeacherAsync(TeacherIR result)
    {
        // A GroupId alone always lands in this branch, even with no lesson key. So the next branch
        // is reached only with a CourseId and no lesson key.
        if ((result.LessonKey.IsNotNullOrEmpty() && result.CourseId.HasValue) || result.GroupId.HasValue)
        {
            var tls = await Helper.TeacherList(result.LessonKey);
            if (tls != null && tls.Count > 0)
                foreach (var t in tls)
                {
                    t.FacultyId = result.FacultyId;
                    t.FacultyName = result.FacultyName;
                    t.UnitId = result.UnitId;
                    t.UnitName = result.UnitName;
                    t.CourseId = result.CourseId;
                    t.GroupId = result.GroupId;
                    result.Items.Add(t);
                }
        }
        else if (result.CourseId.HasValue || result.GroupId.HasValue)
        {
            // Without a lesson key, each stored lesson for the course is looked up in turn, and
            // every teacher is stamped with the result's own ids.
            var ls = Store.LessonList(result.FacultyId, result.UnitId, result.CourseId, result.GroupId,null,null);
            foreach (var l in ls)
            {
                var tls = await Helper.TeacherList(l.LessonKey);
                if (tls != null && tls.Count > 0)
                    foreach (var t in tls)
                    {
                        t.FacultyId = result.FacultyId;
                        t.FacultyName = result.FacultyName;
                        t.UnitId = result.UnitId;
                        t.UnitName = result.UnitName;
                        t.CourseId = result.CourseId;
                        t.GroupId = result.GroupId;
                        result.Items.Add(t);
                    }
            }
        }
        else
        {
            // With no course or group, teachers are fetched per unit term. They get the unit's
            // faculty and unit names rather than the result's. Units with incomplete term data
            // clear Imported in the same way as the lesson load.
            var units = Store.UnitTerms(result.FacultyId, result.UnitId);
            foreach (var unit in units)
            {
                if (unit.TermId.HasValue && unit.Year.HasValue && unit.TermNo.HasValue && !string.IsNullOrEmpty(unit.ImportKey))
                {
                    var tls = await Helper.TeacherList(unit.Year.Value, unit.TermNo.Value, null, null, unit.ImportKey);
                    if (tls != null && tls.Count > 0)
                        foreach (var t in tls)
                        {
                            t.FacultyId = unit.FacultyId;
                            t.FacultyName = unit.FacultyName;
                            t.UnitId = unit.UnitId;
                            t.UnitName = unit.UnitName;
                            result.Items.Add(t);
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
    #endregion
}
