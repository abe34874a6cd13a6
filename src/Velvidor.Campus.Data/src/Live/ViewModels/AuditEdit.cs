/*
 * Edit model for auditing one virtual class session. It combines three groups of fields: read-only
 * context (faculty, unit, course, group, weeks, provider, start date), usage statistics for the
 * session (durations, counts for camera, voice, screen, polls and messages, and moderators), and
 * the auditor's answers. The auditor's answers are required, and the free-text fields have length
 * limits. The T-prefixed ids are kept separately from the session's own ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus;

namespace Velvidor.Live.ViewModels
{
    public class AuditEdit
    {
        public int? FacultyId { get; set; }
        public string FacultyName { get; set; }
        public int? UnitId { get; set; }
        public string UnitName { get; set; }
        public int? CourseId { get; set; }
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public int? GroupId { get; set; }
        public string GroupName { get; set; }
        public int? WeekStart { get; set; }
        public int? WeekEnd { get; set; }
        /// <summary>
        /// Returns "-" when WeekStart is null or 0, a single week when the start equals the end,
        /// and a range otherwise. For example, 3 and 3 give "3", 3 and 5 give "3-5", and 3 with a
        /// null WeekEnd gives "3-".
        /// </summary>
        public string WeekFormat => (WeekStart == null || WeekStart == 0) ? "-" : (WeekStart == WeekEnd ? $"{WeekStart}" : $"{WeekStart}-{WeekEnd}");
        public int? RoomId { get; set; }
        public int? MeetingId { get; set; }
        public int SessionId { get; set; }
        public string Name { get; set; }
        public DateTime StartDate { get; set; }
        public string StartDateFormat => StartDate.ToFDate();
        public string UUName { get; set; }
        public DateTime? UDate { get; set; }
        /// <summary>
        /// Returns an HTML fragment for the view. It shows the auditor's name above the update date
        /// only when Audit is true and UDate has a value. In every other case it shows a
        /// danger-styled badge.
        /// </summary>
        public string StatusFormat => Audit && UDate != null ? $"<span>{UUName}</span> <br/> <span class='text-muted'>{UDate}</span>" : "<span class='badge border border-danger text-danger'>Denetlenmedi</span>";
        public string ProviderKey { get; set; }
        public string ProviderName { get; set; }
        public int StatsCheck { get; set; }
        public int Duration { get; set; }
        public int DurationRecord { get; set; }
        public int PresentationCount { get; set; }
        public int CamCount { get; set; }
        public int CamDuration { get; set; }
        public int VoiceCount { get; set; }
        public int ModeratorsCount { get; set; }
        public string Moderators { get; set; }
        public int ScreenCount { get; set; }
        public int ScreenDuration { get; set; }
        public int PollCount { get; set; }
        public int MessageCount { get; set; }
        public bool Audit { get; set; }
        /// <summary>
        /// Required on nullable types makes validation fail when a value is not posted, instead of
        /// silently binding 0 or false.
        /// </summary>
        [Required]
        public int? Confirm { get; set; }
        [Required(AllowEmptyStrings = false, ErrorMessage = "Süre bilgisini girin")]
        public int? AuditDuration { get; set; }
        [Required]
        public bool? AuditPresentation { get; set; }
        [Required]
        public bool? AuditPoll { get; set; }
        [Required]
        public bool? AuditMessage { get; set; }
        [Required]
        public bool? AuditCam { get; set; }
        [Required]
        public bool? AuditVoice { get; set; }
        [Required]
        public bool? AuditTeacher { get; set; }
        [Required]
        public bool? AuditScreenShare { get; set; }
        [Required]
        public int? AuditVoiceQuality { get; set; }
        /// <summary>
        /// The length limits apply during model validation, so longer text is rejected before it
        /// reaches storage.
        /// </summary>
        [StringLength(1000)]
        public string AuditModerators { get; set; }
        [StringLength(4000)]
        public string AuditDescription { get; set; }
        public int? TFacultyId { get; set; }
        public int? TUnitId { get; set; }
        public int? TCourseId { get; set; }
        public int? TGroupId { get; set; }
        public int? TWeekStart { get; set; }
    }
}
