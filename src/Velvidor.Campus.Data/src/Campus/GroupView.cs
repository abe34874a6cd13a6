/*
 * Display model for group grids. It extends GroupCore with names from the faculty, department,
 * unit, course and term, counts from GroupStats, and badge HTML built from comma-separated teacher
 * and schedule names. TColumn sets the entity path used to sort each column.
 */
using System;
using Velvidor.Models;
using Velvidor.Data;
using Velvidor.Web.TagHelpers;

namespace Velvidor.Campus;

public class GroupView : GroupCore
{

    [TColumn(SortProperty = "Faculty.FacultyName")]
    public string FacultyName { get; set; }

    [TColumn(SortProperty = "Department.DepartmentName")]
    public string DepartmentName { get; set; }
    [TColumn(SortProperty = "Unit.UnitName")]
    public string UnitName { get; set; }
    [TColumn(SortProperty = "Course.Code")]
    public string CourseCode { get; set; }
    [TColumn(SortProperty = "Course.Name")]
    public string CourseName { get; set; }
    /// <summary>
    /// Filled from Term.Year by GroupMappers.
    /// </summary>
    [TColumn(SortProperty = "Year")]
    public int Year { get; set; }
    [TColumn(SortProperty = "Term.Name")]
    public string TermName { get; set; }

    [TColumn(SortProperty = "GroupStats.TeacherNames")]
    public string Teachers { get; set; }

    /// <summary>
    /// Splits Teachers on commas, skips empty pieces and wraps each HTML-encoded name in a primary
    /// badge, so "X,,Y" yields two spans. Pieces are not trimmed, so "X, Y" keeps the leading space
    /// on the second name. Null or empty Teachers gives null, not an empty string.
    /// </summary>
    [TColumn(SortProperty = "GroupStats.TeacherNames")]
    public string TeachersBadge
    {   
        get
        {
            if (!string.IsNullOrEmpty(Teachers))
            {
                string t = "";
                foreach (string tn in Teachers.Split(","))
                {
                    if (!string.IsNullOrEmpty(tn))
                    {
                        t += "<span class='badge border border-primary text-primary'>" + System.Net.WebUtility.HtmlEncode(tn) + "</span>";
                    }
                }
                return t;
            }
            else
            {
                return null;
            }
        }
    }


    [TColumn(SortProperty = "GroupStats.ScheduleNames")]
    public string Schedules { get; set; }


    /// <summary>
    /// Built the same way as TeachersBadge, using the info colour and sorted by the stored schedule
    /// names.
    /// </summary>
    [TColumn(SortProperty = "GroupStats.ScheduleNames")]
    public string SchedulesBadge
    {
        get
        {
            if (!string.IsNullOrEmpty(Schedules))
            {
                string t = "";
                foreach (string tn in Schedules.Split(","))
                {
                    if (!string.IsNullOrEmpty(tn))
                    {
                        t += "<span class='badge border border-info text-info'>" + System.Net.WebUtility.HtmlEncode(tn) + "</span>";
                    }
                }
                return t;
            }
            else
            {
                return null;
            }
        }
    }


    /// <summary>
    /// ContentCount, VClassCount, AssignmentCount, ExamCount and EnrollmentCount are copied from
    /// GroupStats by GroupMappers.
    /// </summary>
    [TColumn(SortProperty = "Groupstats.ContentCount")]
    public int ContentCount { get; set; }
    [TColumn(SortProperty = "Groupstats.VClassCount")]
    public int VClassCount { get; set; }
    [TColumn(SortProperty = "Groupstats.AssignmentCount")]
    public int AssignmentCount { get; set; }
    [TColumn(SortProperty = "Groupstats.ExamCount")]
    public int ExamCount { get; set; }
    [TColumn(SortProperty = "Groupstats.EnrollmentCount")]
    public int EnrollmentCount { get; set; }
    [TColumn(SortProperty = "Groupstats.LessonCount")]
    public int LessonCount { get; set; }
    public int? TermId { get; set; }
    public string StatusLabel { get; set; }
    public string StatusColor { get; set; }
}
