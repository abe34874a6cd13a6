/*
 * Holds per-group counts of assignments, contents, enrollments, exams and virtual classes, with
 * TeacherNames and ScheduleNames kept as text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("GroupStats", Schema = "Stats")]
    public class GroupStats
    {
        [Key]
        public int GroupId { get; set; }
        /// <summary>
        /// CourseId, CompanyId and UnitId are required, and each backs its own navigation. A stats
        /// row therefore links to these directly, not only through Group.
        /// </summary>
        public int CourseId { get; set; }
        public int CompanyId { get; set; }
        public int UnitId { get; set; }
        public int AssignmentCount { get; set; }
        public int ContentCount { get; set; }
        public int EnrollmentCount { get; set; }
        public int ExamCount { get; set; }
        public string ScheduleNames { get; set; }
        public string TeacherNames { get; set; }
        public int VClassCount { get; set; }
        public virtual Company Company { get; set; }
        public virtual Course Course { get; set; }
        /// <summary>
        /// GroupId is both the key and the foreign key to Group.
        /// </summary>
        [ForeignKey("GroupId")]
        public virtual Group Group { get; set; }
        public virtual Unit Unit { get; set; }
    }
}
