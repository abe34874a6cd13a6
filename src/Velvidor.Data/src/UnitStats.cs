/*
 * Maps Stats.UnitStats, per-unit counts of courses, enrollments, groups and lessons, together with
 * the company.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("UnitStats", Schema = "Stats")]
    public class UnitStats
    {
        /// <summary>
        /// UnitId is the key and, through the ForeignKey attribute on Unit, the link to that unit,
        /// which makes this a one-to-one row.
        /// </summary>
        [Key]
        public int UnitId { get; set; }
        public int CompanyId { get; set; }
        public int CourseCount { get; set; }
        public int EnrollmentCount { get; set; }
        public int GroupCount { get; set; }
        public int LessonCount { get; set; }
        public virtual Company Company { get; set; }
        [ForeignKey("UnitId")]
        public virtual Unit Unit { get; set; }
    }
}
