/*
 * Per-course counters in Stats.CourseStats, keyed by CourseId and also linked to the course's
 * company and unit.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("CourseStats", Schema = "Stats")]
    public class CourseStats
    {
        [Key]
        public int CourseId { get; set; }
        public int CompanyId { get; set; }
        public int UnitId { get; set; }
        public int EnrollmentCount { get; set; }
        public int GroupCount { get; set; }
        public int LessonCount { get; set; }
        public virtual Company Company { get; set; }
        /// <summary>
        /// Binds the key to Course, so each course has at most one stats row.
        /// </summary>
        [ForeignKey("CourseId")]
        public virtual Course Course { get; set; }
        public virtual Unit Unit { get; set; }
    }
}
