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
        [ForeignKey("EnrolmentId")]
        public virtual Enrollment Enrolment { get; set; }
    }
}
