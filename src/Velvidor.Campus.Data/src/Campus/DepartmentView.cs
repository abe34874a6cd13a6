/*
 * A department list view model. It overrides inherited fields to attach export order, headers and
 * sort paths. It adds statistic counts that sort by DepartmentStats paths, and it turns the
 * numeric SyncMode into an icon class string.
 */
using Velvidor.Models;
using System.ComponentModel;

namespace Velvidor.Campus
{
    public class DepartmentView : DepartmentCore
    {
        /// <summary>
        /// SortProperty gives the dotted path to sort by for this column, which reaches into the
        /// related faculty rather than this flat property.
        /// </summary>
        [TColumnAttribute(SortProperty = "Faculty.FacultyName")]
        public override string FacultyName { get; set; }
        /// <summary>
        /// The three exported columns get ascending TExport numbers 4, 5 and 6, with header text
        /// matching their DisplayName.
        /// </summary>
        [TExport(4, "Anahtar")]
        [DisplayName("Anahtar")]
        public override string ImportKey { get; set; }
        [TExport(5, "Kod")]
        [DisplayName("Kod")]
        public override string DepartmentCode { get; set; }
        [TExport(6, "Bölüm")]
        [DisplayName("Bölüm")]
        public override string DepartmentName { get; set; }
        [TColumnAttribute(SortProperty = "DepartmentStats.UnitCount")]
        public int UnitCount { get; set; }
        [TColumnAttribute(SortProperty = "DepartmentStats.CourseCount")]
        public int CourseCount { get; set; }
        [TColumnAttribute(SortProperty = "DepartmentStats.LessonCount")]
        public int LessonCount { get; set; }
        [TColumnAttribute(SortProperty = "DepartmentStats.LessonMap")]
        public int LessonMap { get; set; }
        [TColumnAttribute(SortProperty = "DepartmentStats.GroupCount")]
        public int GroupCount { get; set; }
        [TColumnAttribute(SortProperty = "DepartmentStats.StudentCount")]
        public int StudentCount { get; set; }
        [TColumnAttribute(SortProperty = "DepartmentStats.EnrollmentCount")]
        public int EnrollmentCount { get; set; }
        public bool Enable { get; set; }
        public string CalendarName { get; set; }
        public int SyncMode { get; set; }
        /// <summary>
        /// Mode 1 gives a neutral minus, 2 a warning list and 3 a success check. Zero or any other
        /// value falls to a danger-colored minus, so an unknown mode looks the same as an error.
        /// </summary>
        public string SyncModeIcon
        {
            get
            {
                switch (SyncMode)
                {
                    case 1:
                        return "minus text-default";
                    case 2:
                        return "list text-warning";
                    case 3:
                        return "check text-success";
                    default:
                        return "minus text-danger";
                }
            }
        }
    }
}
