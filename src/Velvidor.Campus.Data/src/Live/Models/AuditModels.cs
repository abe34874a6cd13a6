/*
 * Row shapes for session audit reports. AuditView is one measured live session: where it sits
 * under faculty, unit, course and group, its counts, and its audit state. AuditExport is one
 * virtual class with its teachers, status and the detailed audit checks. Both types hold plain
 * properties, and only StartDateFormat is computed.
 */
namespace Velvidor.Live.Models
{
    /// <summary>A row of the session audit table: the session, where it belongs, what was measured and its audit.</summary>
    public class AuditView
    {
        public int SessionId { get; set; }
        public string FacultyName { get; set; }
        public string UnitName { get; set; }
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public string GroupName { get; set; }
        public string Name { get; set; }
        public int? WeekStart { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Computed from StartDate through ToFDate on every read; it has no setter.
        /// </summary>
        public string StartDateFormat => StartDate.ToFDate();
        public int DurationRecord { get; set; }
        public int ModeratorsCount { get; set; }
        public int ViewerCount { get; set; }
        public bool Audit { get; set; }
        /// <summary>
        /// Nullable because a session without an audit has no confirmation value to carry.
        /// </summary>
        public int? Confirm { get; set; }
        public string UUName { get; set; }
        public DateTime? UDate { get; set; }
    }

    /// <summary>A row of the audit export: a virtual class with its session's audit, if any.</summary>
    public class AuditExport
    {
        public string FacultyName { get; set; }
        public string UnitName { get; set; }
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public string GroupName { get; set; }
        public string Teachers { get; set; }
        public int? WeekStart { get; set; }
        public int? Duration { get; set; }
        public int Status { get; set; }
        public bool AuditContent { get; set; }
        public bool Audit { get; set; }
        public int? Confirm { get; set; }
        public int? AuditDuration { get; set; }
        /// <summary>
        /// The audit check fields are nullable, so an export row for a class without an audit can
        /// leave them empty rather than false.
        /// </summary>
        public bool? AuditPresentation { get; set; }
        public bool? AuditCam { get; set; }
        public bool? AuditVoice { get; set; }
        public bool? AuditScreen { get; set; }
        public int? AuditVoiceQuality { get; set; }
        public bool? AuditPoll { get; set; }
        public bool? AuditMessage { get; set; }
        public string AuditDescription { get; set; }
    }
}
