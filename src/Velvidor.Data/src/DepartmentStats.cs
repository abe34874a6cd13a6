/*
 * Holds course, group and unit counts for one department in Stats.DepartmentStats.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("DepartmentStats", Schema = "Stats")]
    public class DepartmentStats
    {
        [Key]
        public int DepartmentId { get; set; }
        public int CourseCount { get; set; }
        public int GroupCount { get; set; }
        public int UnitCount { get; set; }
        /// <summary>
        /// The key is also the foreign key, so a department has at most one stats row.
        /// </summary>
        [ForeignKey("DepartmentId")]
        public virtual Department Department { get; set; }
    }
}
