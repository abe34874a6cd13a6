/*
 * Maps one row of Stats.SessionStats: counters and durations for one online class session, such as
 * cameras, screens, voice, messages, polls, presentations, viewers and moderators. Its key is
 * shared with a BbbMeeting, so each meeting has at most one stats row. The links to a VClass and a
 * VClassSchedule are optional.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("SessionStats", Schema = "Stats")]
    public class SessionStats
    {
        /// <summary>
        /// SessionId is the primary key and, through the ForeignKey attribute on Session, also the
        /// reference to BbbMeeting, so it must equal an existing meeting's key.
        /// </summary>
        [Key]
        public int SessionId { get; set; }
        public int? MeetingId { get; set; }
        public int? RoomId { get; set; }
        public int CamCount { get; set; }
        public int CamDuration { get; set; }
        public int CompanyId { get; set; }
        public int DurationRecord { get; set; }
        public int MessageCount { get; set; }
        public string Moderators { get; set; }
        public int ModeratorsAtt { get; set; }
        public int ModeratorsCount { get; set; }
        public int PollCount { get; set; }
        public int PresentationCount { get; set; }
        /// <summary>
        /// Stored as SQL Server datetime, which rounds to about 3 ms and cannot hold dates before
        /// 1753.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? SDateEnd { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? SDateStart { get; set; }
        public int ScreenCount { get; set; }
        public int ScreenDuration { get; set; }
        public int StatsCheck { get; set; }
        public int ViewerAtt { get; set; }
        public int ViewerCount { get; set; }
        public int VoiceAtt { get; set; }
        public int VoiceCount { get; set; }
        /// <summary>
        /// Meeting holds a VClass and Room holds a VClassSchedule; MeetingId and RoomId are
        /// nullable, so either may be absent.
        /// </summary>
        public virtual VClass Meeting { get; set; }
        public virtual VClassSchedule Room { get; set; }
        [ForeignKey("SessionId")]
        public virtual BbbMeeting Session { get; set; }
        public virtual SessionAudit SessionAudit { get; set; }
    }
}
