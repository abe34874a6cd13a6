/*
 * Stores progress counters for one enrollment, with each activity kind held as a total and an OK
 * count, next to an EnrollPercent.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("EnrollmentStats", Schema = "Stats")]
    public class EnrollmentStats
    {
        [Key]
        public int EnrolmentId { get; set; }
        public int EnrollPercent { get; set; }
        public int AssignmentCount { get; set; }
        public int AssignmentOK { get; set; }
        public int ExamCount { get; set; }
        public int ExamOK { get; set; }
        public int VClassCount { get; set; }
        public int VClassOK { get; set; }
        public int ContentCount { get; set; }
        public int ContentOK { get; set; }
        /// <summary>
        /// Names EnrolmentId as the foreign key, so the stats row shares its key with exactly one
        /// Enrollment and is required to have one.
        /// </summary>
        [ForeignKey("EnrolmentId")]
        public virtual Enrollment Enrolment { get; set; }
    }
}
