/*
 * Entity for a row of `Calendar.Calendar`. It owns units, courses, departments, faculties and
 * terms, points at one company, and has an optional single `CalendarStats` row. The constructor
 * fills the collections.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Calendar", Schema = "Calendar")]
    public class Calendar
    {
        public Calendar()
        {
            Unit = new HashSet<Unit>();
            Course = new HashSet<Course>();
            Department = new HashSet<Department>();
            Faculty = new HashSet<Faculty>();
            Term = new HashSet<Term>();
        }

        [Key]
        public int CalendarId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        public int CalendarType { get; set; }
        /// <summary>
        /// `IsActive` and `Weekly` are nullable, so each one has three states and null must not be
        /// read as false.
        /// </summary>
        public bool? IsActive { get; set; }
        public bool SyncEnable { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        public Guid UniqueKey { get; set; }
        public bool? Weekly { get; set; }
        public int WeeksCount { get; set; }
        /// <summary>
        /// `ActiveTermId` is nullable, so a calendar may have no active term. It names one `Term`
        /// apart from the `Term` collection.
        /// </summary>
        public int? ActiveTermId { get; set; }
        public int CompanyId { get; set; }
        public string Name { get; set; }
        public virtual ICollection<Unit> Unit { get; set; }
        public virtual ICollection<Course> Course { get; set; }
        /// <summary>
        /// `CalendarStats` shares this calendar's key, so there is at most one stats row per
        /// calendar.
        /// </summary>
        public virtual CalendarStats CalendarStats { get; set; }
        public virtual ICollection<Department> Department { get; set; }
        public virtual ICollection<Faculty> Faculty { get; set; }
        public virtual ICollection<Term> Term { get; set; }
        public virtual Term ActiveTerm { get; set; }
        public virtual Company Company { get; set; }
    }
}
