/*
 * Maps VClass.VClassSchedule, a recurring slot for a course made of SDay, a start time STime held
 * as a TimeSpan, and a Duration, with an optional group and provider. Online classes, session
 * stats, audits and schedule groups refer back to it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("VClassSchedule", Schema = "VClass")]
    public class VClassSchedule
    {
        public VClassSchedule()
        {
            SessionStats = new HashSet<SessionStats>();
            VClass = new HashSet<VClass>();
            SessionAudit = new HashSet<SessionAudit>();
            VClassScheduleGroup = new HashSet<VClassScheduleGroup>();
        }

        [Key]
        public int ScheduleId { get; set; }
        /// <summary>
        /// A stored flag, so schedules marked deleted remain as rows.
        /// </summary>
        public bool Deleted { get; set; }
        public int? GroupId { get; set; }
        public int CourseId { get; set; }
        /// <summary>
        /// Nullable and without a navigation here, unlike VClass.ProviderId, which is required.
        /// </summary>
        public int? ProviderId { get; set; }
        public string Title { get; set; }
        public int SDay { get; set; }
        /// <summary>
        /// With the SQL Server provider a TimeSpan maps to a time column by default, which holds
        /// values under 24 hours.
        /// </summary>
        public TimeSpan STime { get; set; }
        public int Duration { get; set; }
        public virtual ICollection<SessionStats> SessionStats { get; set; }
        public virtual ICollection<VClass> VClass { get; set; }
        public virtual ICollection<SessionAudit> SessionAudit { get; set; }
        public virtual Course Course { get; set; }
        public virtual ICollection<VClassScheduleGroup> VClassScheduleGroup { get; set; }
    }
}
