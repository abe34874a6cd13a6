/*
 * Keeps counts of courses, departments, groups and units for one faculty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("FacultyStats", Schema = "Stats")]
    public class FacultyStats
    {
        [Key]
        public int FacultyId { get; set; }
        public int CourseCount { get; set; }
        public int DepartmentCount { get; set; }
        public int GroupCount { get; set; }
        public int UnitCount { get; set; }
        /// <summary>
        /// FacultyId is both the key and the foreign key, which ties each stats row one-to-one to
        /// its Faculty.
        /// </summary>
        [ForeignKey("FacultyId")]
        public virtual Faculty Faculty { get; set; }
    }
}
