/*
 * Gathers what a course detail page shows for one student. This covers the course, group and
 * enrollment ids, teachers, activities and contents, and containers. It also holds the selected
 * filter and grouping with their option lists, a week range and syllabus data. GTeacher and LItem
 * are small row types for the teacher list and the option lists.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Student.Models;
using Velvidor.Data;
using Velvidor.Domain.Plan;
using Velvidor.Domain.Plan.Models;
using Velvidor.Extensions.Images.Models;
using Velvidor.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.ViewModels
{
    public class CourseDetails
    {
        public int? CourseId { get; set; }

        public int CModeId { get; set; }

        public int? GroupId { get; set; }

        public int? EnrollmentId { get; set; }

        public string CourseName { get; set; }

        public string GroupName { get; set; }

        public string ScheduleNames { get; set; }
        public List<GTeacher> Teachers { get; set; }
        public string Code { get; set; }
        public List<StudentActivity> Activities { get; set; }
        public List<StudentContent> Contents { get; set; }
        public int ContainerId { get; set; }
        public List<Container> Containers { get; set; }
        /// <summary>
        /// Filter and Grouping are ints of the same kind as LItem.Value, so a selection can be
        /// carried both here and through LItem.Selected in FilterList and GroupingList.
        /// </summary>
        public int Filter { get; set; }
        public int Grouping { get; set; }
        public List<LItem> GroupingList { get; set; }
        public List<LItem> FilterList { get; set; }
        public int? WeekStart { get; set; }
        public int? WeekEnd { get; set; }
        public string SyllabusData { get; set; }
        public bool WeekOrder { get; set; }
    }

    public class GTeacher
    {
        public int TeacherId { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
    }

    public class LItem
    {
        public int Value { get; set; }
        public string Text { get; set; }
        public bool Selected { get; set; }

    }
}
