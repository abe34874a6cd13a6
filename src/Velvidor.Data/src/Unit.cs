/*
 * Maps Uni.Unit, an organisational unit of a company with its code, name, type, import key and a
 * Guid UniqueKey. It may sit under a calendar, a department, a faculty and a parent unit, all
 * optional. Groups, courses, lessons, tickets, users, profiles, imports, sync runs and statistics
 * rows point to it. The constructor starts every collection as an empty HashSet, so code can add
 * to a new unit without null checks.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Unit", Schema = "Uni")]
    public class Unit
    {
        public Unit()
        {
            Group = new HashSet<Group>();
            SyncItem = new HashSet<SyncItem>();
            UnitManager = new HashSet<UnitManager>();
            Announce = new HashSet<Announce>();
            CourseStats = new HashSet<CourseStats>();
            Lesson = new HashSet<Lesson>();
            LessonArchive = new HashSet<LessonArchive>();
            Ticket = new HashSet<Ticket>();
            GroupStats = new HashSet<GroupStats>();
            Course = new HashSet<Course>();
            DataImport = new HashSet<DataImport>();
            User = new HashSet<User>();
            UserProfile = new HashSet<UserProfile>();
        }

        [Key]
        public int UnitId { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// Nullable flag, so null is a third state beside true and false.
        /// </summary>
        public bool? Enable { get; set; }
        public int CModeId { get; set; }
        public int CTypeId { get; set; }
        public bool LiveProviderAll { get; set; }
        public int SyncMode { get; set; }
        /// <summary>
        /// Not nullable, so every unit row carries a Guid.
        /// </summary>
        public Guid UniqueKey { get; set; }
        public int UnitType { get; set; }
        public int? CalendarId { get; set; }
        public int? DepartmentId { get; set; }
        public int? FacultyId { get; set; }
        public string ImportKey { get; set; }
        public string UnitCode { get; set; }
        public string UnitName { get; set; }
        /// <summary>
        /// ParentId is a plain nullable int with no Parent navigation here, so loading the parent
        /// means querying Unit by this id.
        /// </summary>
        public int? ParentId { get; set; }
        public virtual ICollection<Group> Group { get; set; }
        public virtual ICollection<SyncItem> SyncItem { get; set; }
        /// <summary>
        /// UnitManager rows pair this unit with users under a composite key.
        /// </summary>
        public virtual ICollection<UnitManager> UnitManager { get; set; }
        public virtual ICollection<Announce> Announce { get; set; }
        public virtual ICollection<CourseStats> CourseStats { get; set; }
        public virtual ICollection<Lesson> Lesson { get; set; }
        public virtual ICollection<LessonArchive> LessonArchive { get; set; }
        public virtual Calendar Calendar { get; set; }
        public virtual Company Company { get; set; }
        public virtual Department Department { get; set; }
        public virtual Faculty Faculty { get; set; }
        public virtual ICollection<Ticket> Ticket { get; set; }
        public virtual ICollection<GroupStats> GroupStats { get; set; }
        public virtual ICollection<Course> Course { get; set; }
        public virtual ICollection<DataImport> DataImport { get; set; }
        /// <summary>
        /// An optional one-to-one stats row keyed by this UnitId.
        /// </summary>
        public virtual UnitStats UnitStats { get; set; }
        public virtual ICollection<User> User { get; set; }
        public virtual ICollection<UserProfile> UserProfile { get; set; }
    }
}
