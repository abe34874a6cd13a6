/*
 * Maps Uni.Faculty, an organisational unit under a Company with an optional Calendar and Manager.
 * Many relationships point at it: groups, lessons, archived lessons, units, tickets, courses,
 * departments, imports, users and profiles. FacultyStats shares its key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Faculty", Schema = "Uni")]
    public class Faculty
    {
        /// <summary>
        /// Each inverse collection starts as an empty HashSet, so a new faculty never exposes null
        /// collections.
        /// </summary>
        public Faculty()
        {
            Group = new HashSet<Group>();
            Lesson = new HashSet<Lesson>();
            LessonArchive = new HashSet<LessonArchive>();
            Unit = new HashSet<Unit>();
            Ticket = new HashSet<Ticket>();
            Course = new HashSet<Course>();
            Department = new HashSet<Department>();
            DataImport = new HashSet<DataImport>();
            User = new HashSet<User>();
            UserProfile = new HashSet<UserProfile>();
        }

        [Key]
        public int FacultyId { get; set; }
        /// <summary>
        /// The audit pairs CDate/CUId/CUName and UDate/UUId/UUName are plain columns with no
        /// navigation to User.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        public int SyncMode { get; set; }
        public int TypeId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        /// <summary>
        /// UniqueKey is a Guid kept apart from the integer FacultyId key.
        /// </summary>
        public Guid UniqueKey { get; set; }
        /// <summary>
        /// CalendarId and ManagerId are nullable, which makes Calendar and Manager optional;
        /// CompanyId is required.
        /// </summary>
        public int? CalendarId { get; set; }
        public int CompanyId { get; set; }
        public int? ManagerId { get; set; }
        public bool Enable { get; set; }
        public string FacultyCode { get; set; }
        public string FacultyName { get; set; }
        public string ImportKey { get; set; }
        public virtual ICollection<Group> Group { get; set; }
        public virtual FacultyStats FacultyStats { get; set; }
        public virtual ICollection<Lesson> Lesson { get; set; }
        public virtual ICollection<LessonArchive> LessonArchive { get; set; }
        public virtual ICollection<Unit> Unit { get; set; }
        public virtual ICollection<Ticket> Ticket { get; set; }
        public virtual ICollection<Course> Course { get; set; }
        public virtual ICollection<Department> Department { get; set; }
        public virtual Calendar Calendar { get; set; }
        public virtual Company Company { get; set; }
        /// <summary>
        /// Manager is a User reached through ManagerId. It is a separate relationship from the User
        /// collection below.
        /// </summary>
        public virtual User Manager { get; set; }
        public virtual ICollection<DataImport> DataImport { get; set; }
        public virtual ICollection<User> User { get; set; }
        public virtual ICollection<UserProfile> UserProfile { get; set; }
    }
}
