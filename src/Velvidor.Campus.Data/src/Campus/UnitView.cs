/*
 * Unit list row that adds counts, an enable flag and the calendar name to UnitCore. It overrides
 * DepartmentName and FacultyName only to attach sort paths. Count columns sort by UnitStats fields
 * and the calendar column by Calendar.Name.
 */
using Velvidor.Data;
using Velvidor.Models;

namespace Velvidor.Campus
{
    public class UnitView : UnitCore
    {
        [TColumn(SortProperty = nameof(UnitStats) + "." + nameof(UnitStats.LessonCount))]
        public int LessonCount { get; set; }

        [TColumn(SortProperty = nameof(UnitStats) + "." + nameof(UnitStats.GroupCount))]
        public int GroupCount { get; set; }

        [TColumn(SortProperty = nameof(UnitStats) + "." + nameof(UnitStats.CourseCount))]
        public int CourseCount { get; set; }

        [TColumn(SortProperty = nameof(UnitStats) + "." + nameof(UnitStats.LessonCount))]
        public int MapCount { get; set; }

        [TColumn(SortProperty = nameof(UnitStats) + "." + nameof(UnitStats.EnrollmentCount))]
        public int EnrollmentCount { get; set; }

        /// <summary>
        /// Enable has no TColumn, so it carries no sort path.
        /// </summary>
        public bool Enable { get; set; }

        [TColumn(SortProperty = nameof(Calendar) + "." + nameof(Calendar.Name))]
        public string CalendarName { get; set; }

        [TColumn(SortProperty = nameof(Department) + "." + nameof(Department.DepartmentName))]
        public override string DepartmentName { get; set; }

        [TColumn(SortProperty = nameof(Faculty) + "." + nameof(Faculty.FacultyName))]
        public override string FacultyName { get; set; }
    }
}
