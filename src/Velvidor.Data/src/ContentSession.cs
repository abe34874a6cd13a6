/*
 * Records one play session of a content enrollment in Content.ContentSession, with play counters
 * and start and end times.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ContentSession", Schema = "Content")]
    public class ContentSession
    {
        [Key]
        public Guid SessionId { get; set; }
        /// <summary>
        /// Foreign key to ContentEnrollment.EnrollmentId through the Enrollment navigation.
        /// </summary>
        public int EnrollmentId { get; set; }
        public int UserId { get; set; }
        public string SessionKey { get; set; }
        public int ContentId { get; set; }
        /// <summary>
        /// EndDate is nullable while StartDate is required, so a session can be stored before it
        /// has an end time.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? EndDate { get; set; }
        public int PlayTotal { get; set; }
        public string PlayData { get; set; }
        public int PlayLast { get; set; }
        public int PlayTime { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime StartDate { get; set; }
        public virtual Content Content { get; set; }
        public virtual ContentEnrollment Enrollment { get; set; }
        public virtual User User { get; set; }
    }
}
