/*
 * Maps Uni.Lesson, a lesson in a term placed under a faculty, department and unit, optionally tied
 * to a group. Enrollments point back at it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Lesson", Schema = "Uni")]
    public class Lesson
    {
        public Lesson()
        {
            Enrollment = new HashSet<Enrollment>();
        }

        [Key]
        public int LessonId { get; set; }
        public int CompanyId { get; set; }
        public int FacultyId { get; set; }
        public int DepartmentId { get; set; }
        public string LessonName { get; set; }
        /// <summary>
        /// Year and the int Term are plain columns, separate from TermId and its navigation.
        /// </summary>
        public int Year { get; set; }
        public int Term { get; set; }
        /// <summary>
        /// GroupId is nullable, so a lesson may have no Group; FacultyId, DepartmentId, TermId and
        /// UnitId are required.
        /// </summary>
        public int? GroupId { get; set; }
        public bool Ignored { get; set; }
        public string LessonCode { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        public Guid UniqueKey { get; set; }
        public int TermId { get; set; }
        public int UnitId { get; set; }
        /// <summary>
        /// Branch, CountStudent, CourseKey, ImportKey and Teachers are plain values, and this class
        /// ties none of them to another entity.
        /// </summary>
        public string Branch { get; set; }
        public int CountStudent { get; set; }
        public string CourseKey { get; set; }
        public string ImportKey { get; set; }
        public string Teachers { get; set; }
        public virtual Department Department { get; set; }
        public virtual Faculty Faculty { get; set; }
        public virtual Group Group { get; set; }
        /// <summary>
        /// This navigation is named TermNavigation because the class already has an int property
        /// named Term. It pairs with TermId.
        /// </summary>
        public virtual Term TermNavigation { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual ICollection<Enrollment> Enrollment { get; set; }
    }
}
