/*
 * Group summary rows for listings. GroupItem carries course, unit and term names, status text and
 * color, counts of teachers, students, schedules, lessons and content kinds, and an optional date
 * range. GroupItemTeacher extends it with a teacher id and nested groups. GStatus collects groups
 * under one status, with a count and an active flag.
 */
using System;
using System.Collections.Generic;

namespace Velvidor.Models
{
    public class GroupItem
    {
        public GroupItem()
        {

        }
        public int CompanyId { get; set; }
        public int? UnitId { get; set; }
        public string UnitName { get; set; }
        public int CourseId { get; set; }
        public string Code { get; set; }
        public string CourseName { get; set; }
        /// <summary>
        /// The course name and group name are joined with a colon, for example "Calculus" and "A"
        /// give "Calculus:A". A null part becomes empty text, giving ":A".
        /// </summary>
        public string FullName
        {
            get { return CourseName + ":" + Name; }
        }
        public int GroupId { get; set; }
        public string Name { get; set; }
        public int Status { get; set; }
        public string StatusText { get; set; }
        public string StatusColor { get; set; }
        public int? TermId { get; set; }
        public string TermName { get; set; }
        public int TeacherCount { get; set; }
        public int StudentCount { get; set; }
        public int ScheduleCount { get; set; }
        public string ScheduleNames { get; set; }
        public string TeacherNames { get; set; }
        public int LessonCount { get; set; }
        public string LessonNames { get; set; }
        /// <summary>
        /// The nullable counts and Price can stay unset, unlike the plain int counts, which default
        /// to 0.
        /// </summary>
        public int? RequestCount { get; set; }
        public decimal? Price { get; set; }
        public int? ContentCount { get; set; }
        public int? AssignmentCount { get; set; }
        public int? ExamCount { get; set; }
        public int? VClassCount { get; set; }
        public int? EnrollPercent { get; set; }
        public int TicketCount { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }

    public class GroupItemTeacher: GroupItem
    {
        /// <summary>
        /// A teacher entry is itself a GroupItem and also holds its groups as a nested sequence.
        /// </summary>
        public IEnumerable<GroupItem> Groups { get; set; }
        public int? TeacherId { get; set; }
    }

    public class GStatus
    {
        public int Status { get; set; }
        public string StatusText { get; set; }
        public string Color { get; set; }
        /// <summary>
        /// GroupCount is a separate property and is not computed from Groups, so whoever fills this
        /// object must keep the two consistent.
        /// </summary>
        public int GroupCount { get; set; }
        public List<GroupItem> Groups { get; set; }
        public bool Active { get; set; }
    }

}
