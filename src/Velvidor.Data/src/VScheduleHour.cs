/*
 * Maps VClass.VScheduleHour: for each SDay, SHour and ProviderId, all three marked [Key], a
 * schedule count and an enrollments count, with a Provider navigation through ProviderId.
 */
namespace Velvidor.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("VScheduleHour", Schema = "VClass")]
    public class VScheduleHour
    {
        [Key]
        public int SDay { get; set; }

        [Key]
        public int SHour { get; set; }

        [Key]
        public int ProviderId { get; set; }

        public int ScheduleCount { get; set; }

        public int EnrollmentsCount { get; set; }

        [ForeignKey("ProviderId")]
        [InverseProperty("VScheduleHour")]
        public virtual VClassProvider Provider { get; set; }
    }
}
