/*
 * Maps Course.Group, a group of a course within a term and unit, optionally tied to a department
 * and faculty. Most course activities point at it: enrollments, exam enrollments, contents,
 * assignments, virtual classes, announcements, lessons and imports. GroupStats shares its key.
 * Several activities appear twice, once as a direct collection and once through a link entity such
 * as ExamGroup or ContentGroup.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Group", Schema = "Course")]
    public class Group
    {
        /// <summary>
        /// All seventeen collections start as empty HashSets, so code can attach children to a new
        /// group without null checks.
        /// </summary>
        public Group()
        {
            Assignment = new HashSet<Assignment>();
            GroupTeacher = new HashSet<GroupTeacher>();
            Content = new HashSet<Content>();
            ExamEnrollment = new HashSet<ExamEnrollment>();
            Announce = new HashSet<Announce>();
            VClassGroup = new HashSet<VClassGroup>();
            AssignmentGroup = new HashSet<AssignmentGroup>();
            Lesson = new HashSet<Lesson>();
            ContentEnrollment = new HashSet<ContentEnrollment>();
            LessonArchive = new HashSet<LessonArchive>();
            ContentGroup = new HashSet<ContentGroup>();
            Enrollment = new HashSet<Enrollment>();
            Exam = new HashSet<Exam>();
            DataImport = new HashSet<DataImport>();
            VClass = new HashSet<VClass>();
            ExamGroup = new HashSet<ExamGroup>();
            AssignmentEnrollment = new HashSet<AssignmentEnrollment>();
        }

        [Key]
        public int GroupId { get; set; }
        /// <summary>
        /// Status, Deleted and Enable are independent columns; this class enforces no rule tying
        /// them together.
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// TermId, CourseId, CompanyId and UnitId are non-nullable, so Term, Course, Company and
        /// Unit are required links.
        /// </summary>
        public int TermId { get; set; }
        public int CourseId { get; set; }
        public string Name { get; set; }
        public bool Deleted { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        public int CompanyId { get; set; }
        public bool Enable { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        /// <summary>
        /// UniqueKey is a Guid held apart from the integer GroupId key.
        /// </summary>
        public Guid UniqueKey { get; set; }
        public int UnitId { get; set; }
        /// <summary>
        /// DepartmentId and FacultyId are nullable, so a group may have neither a Department nor a
        /// Faculty.
        /// </summary>
        public int? DepartmentId { get; set; }
        public int? FacultyId { get; set; }
        public virtual Company Company { get; set; }
        public virtual Course Course { get; set; }
        public virtual Department Department { get; set; }
        public virtual Faculty Faculty { get; set; }
        public virtual Term Term { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual ICollection<Assignment> Assignment { get; set; }
        /// <summary>
        /// GroupTeacher rows are keyed by GroupId and UserId, so each user appears at most once per
        /// group.
        /// </summary>
        public virtual ICollection<GroupTeacher> GroupTeacher { get; set; }
        public virtual ICollection<Content> Content { get; set; }
        public virtual ICollection<ExamEnrollment> ExamEnrollment { get; set; }
        public virtual ICollection<Announce> Announce { get; set; }
        public virtual ICollection<VClassGroup> VClassGroup { get; set; }
        public virtual ICollection<AssignmentGroup> AssignmentGroup { get; set; }
        public virtual ICollection<Lesson> Lesson { get; set; }
        public virtual ICollection<ContentEnrollment> ContentEnrollment { get; set; }
        public virtual ICollection<LessonArchive> LessonArchive { get; set; }
        /// <summary>
        /// GroupStats uses GroupId as its own key, which makes this a one-to-one link.
        /// </summary>
        public virtual GroupStats GroupStats { get; set; }
        public virtual ICollection<ContentGroup> ContentGroup { get; set; }
        public virtual ICollection<Enrollment> Enrollment { get; set; }
        public virtual ICollection<Exam> Exam { get; set; }
        public virtual ICollection<DataImport> DataImport { get; set; }
        public virtual ICollection<VClass> VClass { get; set; }
        public virtual ICollection<ExamGroup> ExamGroup { get; set; }
        public virtual ICollection<AssignmentEnrollment> AssignmentEnrollment { get; set; }
    }
}
