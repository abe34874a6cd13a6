/*
 * Maps VClass.VClass, a scheduled online class for a course. It holds the start date, duration,
 * live duration, status, publish value, required provider and week range, plus an optional group,
 * term, container and recurring schedule. Enrollments, groups, files, meetings, audits, stats,
 * titles and users sit around it as collections, which the constructor starts as empty HashSets.
 * Url holds a link string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("VClass", Schema = "VClass")]
    public class VClass
    {
        public VClass()
        {
            SessionStats = new HashSet<SessionStats>();
            VClassFile = new HashSet<VClassFile>();
            VClassGroup = new HashSet<VClassGroup>();
            VClassEnrollment = new HashSet<VClassEnrollment>();
            BbbMeeting = new HashSet<BbbMeeting>();
            SessionAudit = new HashSet<SessionAudit>();
            VClassStats = new HashSet<VClassStats>();
            VClassTitle = new HashSet<VClassTitle>();
            VClassUser = new HashSet<VClassUser>();
            VClassUserStats = new HashSet<VClassUserStats>();
        }

        /// <summary>
        /// A nested static class that holds a constant. Being static and not a property, it is not
        /// mapped to a column.
        /// </summary>
        public static class State { public const int Uploaded = 3; } // 3 = recording published (Url set)
        [Key]
        public int VClassId { get; set; }
        public int Publish { get; set; }
        public bool Deleted { get; set; }
        public int CourseId { get; set; }
        /// <summary>
        /// Required and stored as datetime, so every class has a start time after 1753.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime StartDate { get; set; }
        public int Status { get; set; }
        public int Duration { get; set; }
        public int? GroupId { get; set; }
        /// <summary>
        /// Required, so every class references a VClassProvider.
        /// TDbProcedures.VClassProviderLoadAsync yields a provider id for a given start time and
        /// duration.
        /// </summary>
        public int ProviderId { get; set; }
        /// <summary>
        /// WeekStart and WeekEnd are plain integers, like the fields of the same names on TermWeek.
        /// </summary>
        public int WeekStart { get; set; }
        public int? ContainerId { get; set; }
        public int WeekEnd { get; set; }
        public int ContentIndex { get; set; }
        public string Name { get; set; }
        public int? TermId { get; set; }
        public int DurationLive { get; set; }
        public int ReqType { get; set; }
        /// <summary>
        /// Optional, so a class can exist without a VClassSchedule.
        /// </summary>
        public int? ScheduleId { get; set; }
        /// <summary>
        /// Nullable, unlike Unit.UniqueKey.
        /// </summary>
        public Guid? ImportGuid { get; set; }
        public string Url { get; set; }
        public virtual ICollection<SessionStats> SessionStats { get; set; }
        public virtual ICollection<VClassFile> VClassFile { get; set; }
        public virtual ICollection<VClassGroup> VClassGroup { get; set; }
        public virtual ICollection<VClassEnrollment> VClassEnrollment { get; set; }
        public virtual Container Container { get; set; }
        public virtual Course Course { get; set; }
        public virtual Group Group { get; set; }
        public virtual VClassProvider Provider { get; set; }
        public virtual VClassSchedule Schedule { get; set; }
        public virtual Term Term { get; set; }
        /// <summary>
        /// Meetings for this class. SessionStats rows also point here through their Meeting
        /// navigation.
        /// </summary>
        public virtual ICollection<BbbMeeting> BbbMeeting { get; set; }
        public virtual ICollection<SessionAudit> SessionAudit { get; set; }
        public virtual ICollection<VClassStats> VClassStats { get; set; }
        public virtual ICollection<VClassTitle> VClassTitle { get; set; }
        public virtual ICollection<VClassUser> VClassUser { get; set; }
        public virtual ICollection<VClassUserStats> VClassUserStats { get; set; }
    }
}
