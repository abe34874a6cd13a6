/*
 * Maps VClass.VClassEnrollment, one user's place in one online class. It records live and replay
 * counts, first and last attendance times, overall, camera and microphone durations, a status, a
 * code, a url and a Guid UniqueKey.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("VClassEnrollment", Schema = "VClass")]
    public class VClassEnrollment
    {
        [Key]
        public int EnrollmentId { get; set; }
        public int UserId { get; set; }
        public int VClassId { get; set; }
        public int LiveCount { get; set; }
        /// <summary>
        /// This row's own key is EnrollmentId; the Enrollment row is reached through CEId instead.
        /// </summary>
        public int CEId { get; set; }
        public int ReplayCount { get; set; }
        public int CourseId { get; set; }
        public int GroupId { get; set; }
        public Guid UniqueKey { get; set; }
        /// <summary>
        /// Nullable datetimes, so either attendance time may be absent.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? AttFirst { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AttLast { get; set; }
        public string Code { get; set; }
        public int Duration { get; set; }
        public int DurationCam { get; set; }
        public int DurationMic { get; set; }
        public int Status { get; set; }
        public string Url { get; set; }
        public virtual Enrollment CE { get; set; }
        public virtual Course Course { get; set; }
        public virtual User User { get; set; }
        public virtual VClass VClass { get; set; }
    }
}
