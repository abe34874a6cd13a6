/*
 * Tenant-level settings for sync, plus small carrier types. SyncOptions says which external
 * provider to use, which features are on, how lessons are matched, and the calendar and term
 * defaults. SyncStoreOptions is the context handed to the store by SyncClient.Load. LessonInfo is
 * a flat row describing one lesson in its faculty, department, unit, course and group.
 */
using System;
namespace Velvidor.Campus.Sync;
public class SyncOptions : TenancyOption
{
    /// <summary>
    /// The options are registered under the name "Sync" and are not client-based.
    /// </summary>
    public override string Name => "Sync";
    public SyncOptions() { }
    public override bool IsClientBase => false;
    public int Provider { get; set; }
    /// <summary>
    /// Codes 2, 4 and 5 all map to the same name. Any code outside 1 to 7, including the default 0,
    /// reads as "Upload".
    /// </summary>
    public string ProviderName
    {
        get
        {
            if (Provider == 1) return "Brivovia";
            if (Provider == 2) return "Telvivia";
            if (Provider == 3) return "Unipa";
            if (Provider == 4) return "Telvivia";
            if (Provider == 5) return "Telvivia";
            if (Provider == 6) return "Pritavik";
            if (Provider == 7) return "Welnevik";
            return "Upload";
        }
    }
    public bool EnableControl { get; set; }
    public bool EnableSync { get; set; }
    public bool EnableUpload { get; set; }
    /// <summary>
    /// MappingType is parsed on each read from MappingTypeData. A null, empty or unknown text gives
    /// default(LessonMapping) instead of throwing. The match is case-sensitive because no
    /// ignoreCase flag is passed.
    /// </summary>
    public LessonMapping MappingType => Enum.TryParse<LessonMapping>(MappingTypeData, out var mapping) ? mapping : default;
    public string MappingTypeData { get; set; }
    /// <summary>
    /// The three mapping flags default to true, so matching checks name and code and lower-cases
    /// unless turned off.
    /// </summary>
    public bool MappingCheckName { get; set; } = true;
    public bool MappingCheckCode { get; set; } = true;
    public bool MappingLower { get; set; } = true;
    public bool SyncUpdateCode { get; set; }
    public bool SyncUpdateName { get; set; }
    public int? CalendarId { get; set; }
    public int? TermId { get; set; }
    public int? GroupTermId { get; set; }
    public int Year { get; set; }
    public int Term { get; set; }
    public int CTypeId { get; set; }
    public int CalTypeId { get; set; }
    public int CModeId { get; set; }
    public int VCProviderId { get; set; }
    public bool LogsEnable { get; set; }
    public string LogsProvider { get; set; }
    public string LogsConnection { get; set; }
}
public class SyncStoreOptions
{
    public int CompanyId { get; set; }
    public string CompanyKey { get; set; }
    public int SyncId { get; set; }
    public int UserId { get; set; }
    public string UserName { get; set; }
    /// <summary>
    /// Has a fixed default value and can be overridden for each store load.
    /// </summary>
    public string LoginTemplate { get; set; } = "@velvidor.com.tr";
}
public class LessonInfo
{
    public int FacultyId { get; set; }
    public string FacultyName { get; set; }
    public int DepartmentId { get; set; }
    public string DepartmentName { get; set; }
    public int UnitId { get; set; }
    public string UnitName { get; set; }
    public int? CourseId { get; set; }
    public string CourseCode { get; set; }
    public string CourseKey { get; set; }
    public string CourseName { get; set; }
    public int? GroupId { get; set; }
    public string GroupName { get; set; }
    public int LessonId { get; set; }
    public string LessonKey { get; set; }
    public string LessonCode { get; set; }
    public string LessonName { get; set; }
    public string Branch { get; set; }
    public string Teachers { get; set; }
    public int Year { get; set; }
    public int Term { get; set; }
}
