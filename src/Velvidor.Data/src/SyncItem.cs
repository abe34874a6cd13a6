/*
 * Maps Course.SyncItem, the record of one synchronisation run for a company, optionally narrowed
 * to a course or a unit. It holds the run's State and StateMessage, its start and completion
 * times, the file it used, and counts of courses, groups, lessons, enrollments and students. Most
 * student outcomes come paired with an error counter. The Enrollment collection links enrollments
 * to the run and starts empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("SyncItem", Schema = "Course")]
    public class SyncItem
    {
        public SyncItem()
        {
            Enrollment = new HashSet<Enrollment>();
        }

        [Key]
        public int SyncId { get; set; }
        public int State { get; set; }
        public int? CourseId { get; set; }
        public int? UnitId { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// Nullable datetime columns, so either time may be missing on a row.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? CompletedDate { get; set; }
        public int CoursesCount { get; set; }
        public int EnrollmentsCount { get; set; }
        public string FileName { get; set; }
        public string FileUrl { get; set; }
        public int GroupsCount { get; set; }
        public int LessonsCount { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? StartDate { get; set; }
        public string StateMessage { get; set; }
        /// <summary>
        /// Each student outcome has an ...Error twin, so successful and failed cases are counted
        /// apart and summed by the reader if needed.
        /// </summary>
        public int StudentAdded { get; set; }
        public int StudentAddedError { get; set; }
        public int StudentCanceled { get; set; }
        public int StudentCanceledError { get; set; }
        public int StudentChanged { get; set; }
        public int StudentChangedError { get; set; }
        /// <summary>
        /// StudentDublicated has no error counterpart.
        /// </summary>
        public int StudentDublicated { get; set; }
        public int StudentReturned { get; set; }
        public int StudentReturnedError { get; set; }
        public int StudentsCount { get; set; }
        public string SyncUser { get; set; }
        public int UnMappedCount { get; set; }
        public int UnMappedStudentCount { get; set; }
        public virtual Course Course { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual ICollection<Enrollment> Enrollment { get; set; }
    }
}
