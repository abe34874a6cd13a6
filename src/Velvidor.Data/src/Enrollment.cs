/*
 * Maps Course.Enrollment, one user's enrollment in a course group, with payment, completion and
 * import fields. Exam, content, ticket, virtual-class and assignment enrollments hang off it as
 * child collections. EnrollmentStats keeps its counters under the same key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Enrollment", Schema = "Course")]
    public class Enrollment
    {
        /// <summary>
        /// Sets every child collection to an empty HashSet, so code can add children to a new
        /// enrollment without null checks. EF Core fills the collections again on load.
        /// </summary>
        public Enrollment()
        {
            ExamEnrollment = new HashSet<ExamEnrollment>();
            ContentEnrollment = new HashSet<ContentEnrollment>();
            Ticket = new HashSet<Ticket>();
            VClassEnrollment = new HashSet<VClassEnrollment>();
            AssignmentEnrollment = new HashSet<AssignmentEnrollment>();
        }

        [Key]
        public int EnrollmentId { get; set; }
        /// <summary>
        /// UserId, CourseId and GroupId are non-nullable, so each is a required link to User,
        /// Course and Group.
        /// </summary>
        public int UserId { get; set; }
        public int CourseId { get; set; }
        public int GroupId { get; set; }
        public bool Canceled { get; set; }
        public bool Completed { get; set; }
        public bool Control { get; set; }
        public decimal Payment { get; set; }
        public bool Active { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime EnrollDate { get; set; }
        public Guid EnrollKey { get; set; }
        /// <summary>
        /// LessonId and SyncId are nullable, which makes Lesson and Sync optional. Sync pairs with
        /// SyncId by the navigation-name-plus-Id convention.
        /// </summary>
        public int? LessonId { get; set; }
        public int? SyncId { get; set; }
        public int CUId { get; set; }
        public bool Changed { get; set; }
        public int? ImportId { get; set; }
        public string ImportKey { get; set; }
        public bool PaymentConfirm { get; set; }
        public decimal Price { get; set; }
        public decimal Score { get; set; }
        public virtual ICollection<ExamEnrollment> ExamEnrollment { get; set; }
        public virtual ICollection<ContentEnrollment> ContentEnrollment { get; set; }
        public virtual ICollection<Ticket> Ticket { get; set; }
        /// <summary>
        /// This is a one-to-one link: EnrollmentStats uses its own key as the foreign key back to
        /// this row.
        /// </summary>
        public virtual EnrollmentStats EnrollmentStats { get; set; }
        public virtual Course Course { get; set; }
        public virtual Group Group { get; set; }
        public virtual Lesson Lesson { get; set; }
        public virtual SyncItem Sync { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<VClassEnrollment> VClassEnrollment { get; set; }
        public virtual ICollection<AssignmentEnrollment> AssignmentEnrollment { get; set; }
    }
}
