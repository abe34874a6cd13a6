/*
 * Carries what a syllabus page needs: the course, group and enrollment ids, schedule names,
 * teachers, a code, an optional week range and syllabus data. It reuses GTeacher and repeats the
 * matching CourseDetails fields, but without the activity, content and filter lists.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Velvidor.Domain.Plan;
using Velvidor.Domain.Plan.Models;
using Velvidor.Extensions.Images.Models;
using Velvidor.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.ViewModels
{
    public class Syllabus
    {
        public int? CourseId { get; set; }

        public int? GroupId { get; set; }

        public int? EnrollmentId { get; set; }

        public string CourseName { get; set; }

        public string GroupName { get; set; }

        public string ScheduleNames { get; set; }
        public List<GTeacher> Teachers { get; set; }
        public string Code { get; set; }
        public int? WeekStart { get; set; }
        public int? WeekEnd { get; set; }
        public string SyllabusData { get; set; }
    }

}
