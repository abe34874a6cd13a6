/*
 * Records an audit of one meeting session. It holds Audit flags for camera, voice, messages,
 * polls, presentation, screen share and teacher, plus voice quality, duration, moderators and a
 * Confirm value. It shares its key with both a BbbMeeting and a SessionStats row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("SessionAudit", Schema = "Stats")]
    public class SessionAudit
    {
        /// <summary>
        /// SessionId is the key and, through the two [ForeignKey] attributes below, also the
        /// foreign key to BbbMeeting and SessionStats. Because it is non-nullable, both links are
        /// required.
        /// </summary>
        [Key]
        public int SessionId { get; set; }
        /// <summary>
        /// MeetingId and RoomId are nullable. By the navigation-name-plus-Id convention they give
        /// optional links to a VClass as Meeting and a VClassSchedule as Room.
        /// </summary>
        public int? MeetingId { get; set; }
        public int? RoomId { get; set; }
        public bool Audit { get; set; }
        public bool AuditCam { get; set; }
        public string AuditDescription { get; set; }
        public int AuditDuration { get; set; }
        public bool AuditMessage { get; set; }
        public string AuditModerators { get; set; }
        public bool AuditPoll { get; set; }
        public bool AuditPresentation { get; set; }
        public bool AuditScreenShare { get; set; }
        public bool AuditTeacher { get; set; }
        public bool AuditVoice { get; set; }
        public int AuditVoiceQuality { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        public int CompanyId { get; set; }
        public int Confirm { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        public virtual VClass Meeting { get; set; }
        public virtual VClassSchedule Room { get; set; }
        [ForeignKey("SessionId")]
        public virtual BbbMeeting Session { get; set; }
        [ForeignKey("SessionId")]
        public virtual SessionStats SessionNavigation { get; set; }
    }
}
