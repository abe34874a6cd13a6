/*
 * Course list row that extends CourseCore with faculty, unit, department, calendar and term names
 * and with counts. Each TColumn SortProperty gives the entity path used to sort that column; for
 * example, GroupCount sorts by CourseStats.GroupCount. Properties without the attribute, such as
 * CalTypeId, have no sort path.
 */
using Velvidor.Data;
using Velvidor.Models;

namespace Velvidor.Campus.Models
{
    public class CourseViewBase : CourseCore
    {
        [TColumn(SortProperty = "Faculty.FacultyName")]
        public string FacultyName { get; set; }

        [TColumn(SortProperty = "Unit.UnitName")]
        public string UnitName { get; set; }

        [TColumn(SortProperty = "CourseStats.GroupCount")]
        public int GroupCount { get; set; }

        [TColumn(SortProperty = "CourseStats.EnrollmentCount")]
        public int EnrollmentCount { get; set; }

        public int CalTypeId { get; set; }

        [TColumn(SortProperty = "CourseStats.LessonCount")]
        public int LessonCount { get; set; }

        public int? CalendarId { get; set; }

        public string CalendarName { get; set; }

        [TColumn(SortProperty = "Department.DepartmentName")]
        public string DepartmentName { get; set; }

        public int? TermId { get; set; }

        public string TermName { get; set; }
    }
}
