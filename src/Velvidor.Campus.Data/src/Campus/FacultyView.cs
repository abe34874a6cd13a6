/*
 * Row model for faculty lists. It pairs the faculty's own fields and calendar with precomputed
 * counts that sort through the FacultyStats entity, plus an icon derived from the sync mode.
 */
using Velvidor.Models;
using Velvidor.Web.TagHelpers;

namespace Velvidor.Campus;
public class FacultyView
{

    [TColumn(SortProperty = "Calendar.CalendarName")]
    public string CalendarName { get; set; }
    public string ImportKey { get; set; }
    public string FacultyCode { get; set; }
    public string FacultyName { get; set; }
    public int? CalendarId { get; set; }
    public int FacultyId { get; set; }
    public bool Enable { get; set; }

    /// <summary>
    /// These counts are read as stored figures whose sorting goes to FacultyStats columns; nothing
    /// here computes them from child records.
    /// </summary>
    [TColumn(SortProperty = "FacultyStats.DepartmentCount")]
    public int DepartmentCount { get; set; }
    [TColumn(SortProperty = "FacultyStats.UnitCount")]
    public int UnitCount { get; set; }
    [TColumn(SortProperty = "FacultyStats.CourseCount")]
    public int CourseCount { get; set; }
    [TColumn(SortProperty = "FacultyStats.TeacherCount")]
    public int TeacherCount { get; set; }
    [TColumn(SortProperty = "FacultyStats.LessonCount")]
    public int LessonCount { get; set; }
    [TColumn(SortProperty = "FacultyStats.LessonMap")]
    public int LessonMap { get; set; }
    [TColumn(SortProperty = "FacultyStats.StudentCount")]
    public int StudentCount { get; set; }
    [TColumn(SortProperty = "FacultyStats.EnrollmentCount")]
    public int EnrollmentCount { get; set; }
    [TColumn(SortProperty = "FacultyStats.GroupCount")]
    public int GroupCount { get; set; }

    public int SyncMode { get; set; }

    /// <summary>
    /// Maps SyncMode 1, 2 and 3 to fixed pairs of an icon name and a text colour class. Zero,
    /// negatives and any other value fall to "minus text-danger".
    /// </summary>
    public string SyncModeIcon
    {
        get
        {
            return SyncMode switch
            {
                1 => "minus text-default",
                2 => "list text-warning",
                3 => "check text-success",
                _ => "minus text-danger"
            };
        }
    }

}
