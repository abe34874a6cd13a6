/*
 * Maps a course in Course.Course, the hub that content, containers, exams, assignments, groups,
 * enrollments and most course-level records hang from. It requires a unit, company, content mode,
 * course type, cal type and calendar through non-nullable IDs, while department, faculty and term
 * are optional. The constructor gives every collection an empty HashSet, so a new course can
 * collect children before it is saved. CourseStats is a one-to-one row that shares CourseId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Course", Schema = "Course")]
    public class Course
    {
        public Course()
        {
            Group = new HashSet<Group>();
            SyncItem = new HashSet<SyncItem>();
            Assignment = new HashSet<Assignment>();
            Question = new HashSet<Question>();
            Content = new HashSet<Content>();
            ExamEnrollment = new HashSet<ExamEnrollment>();
            Announce = new HashSet<Announce>();
            Container = new HashSet<Container>();
            Lecture = new HashSet<Lecture>();
            ContentEnrollment = new HashSet<ContentEnrollment>();
            Title = new HashSet<Title>();
            Ticket = new HashSet<Ticket>();
            GroupStats = new HashSet<GroupStats>();
            Enrollment = new HashSet<Enrollment>();
            ExamCategory = new HashSet<ExamCategory>();
            VClassEnrollment = new HashSet<VClassEnrollment>();
            ContentFile = new HashSet<ContentFile>();
            Exam = new HashSet<Exam>();
            DataImport = new HashSet<DataImport>();
            VClass = new HashSet<VClass>();
            AssignmentEnrollment = new HashSet<AssignmentEnrollment>();
        }

        [Key]
        public int CourseId { get; set; }
        /// <summary>
        /// Enable and AuditEnable are nullable bools, so code that reads them must handle null as
        /// well as true and false.
        /// </summary>
        public bool? Enable { get; set; }
        public int UnitId { get; set; }
        public bool? AuditEnable { get; set; }
        /// <summary>
        /// Stored as the database datetime type, as is UDate.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        /// <summary>
        /// CModeId pairs with the CMode navigation and CTypeId with CType, by the
        /// navigation-name-plus-Id convention.
        /// </summary>
        public int CModeId { get; set; }
        public int CTypeId { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        /// <summary>
        /// Links to Company, whose Course collection is the inverse side of this relationship.
        /// </summary>
        public int CompanyId { get; set; }
        public int EnrollType { get; set; }
        public bool IsActive { get; set; }
        public bool ScoringEnable { get; set; }
        public int Semester { get; set; }
        public int Status { get; set; }
        public bool SyncEnable { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        public Guid UniqueKey { get; set; }
        /// <summary>
        /// CalTypeId and CalendarId are non-nullable, so every course must reference both a CalType
        /// and a Calendar.
        /// </summary>
        public int CalTypeId { get; set; }
        public int CalendarId { get; set; }
        /// <summary>
        /// Nullable IDs make the Department, Faculty and Term links optional.
        /// </summary>
        public int? DepartmentId { get; set; }
        public int? FacultyId { get; set; }
        public int? TermId { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Deleted, IsActive and the nullable Enable are three separate flags, and none is derived
        /// from another here.
        /// </summary>
        public bool Deleted { get; set; }
        public string ImportKey { get; set; }
        public string Name { get; set; }
        public bool Paid { get; set; }
        public string Syllabus { get; set; }
        public virtual ICollection<Group> Group { get; set; }
        public virtual ICollection<SyncItem> SyncItem { get; set; }
        public virtual ICollection<Assignment> Assignment { get; set; }
        public virtual ICollection<Question> Question { get; set; }
        public virtual ICollection<Content> Content { get; set; }
        public virtual ICollection<ExamEnrollment> ExamEnrollment { get; set; }
        public virtual ICollection<Announce> Announce { get; set; }
        public virtual ICollection<Container> Container { get; set; }
        public virtual ICollection<Lecture> Lecture { get; set; }
        /// <summary>
        /// A single reference because CourseStats uses CourseId as its own key.
        /// </summary>
        public virtual CourseStats CourseStats { get; set; }
        public virtual ICollection<ContentEnrollment> ContentEnrollment { get; set; }
        public virtual ICollection<Title> Title { get; set; }
        public virtual ICollection<Ticket> Ticket { get; set; }
        public virtual ICollection<GroupStats> GroupStats { get; set; }
        public virtual ICollection<Enrollment> Enrollment { get; set; }
        /// <summary>
        /// Virtual navigations let EF Core lazy-loading proxies override them, if proxies are
        /// enabled.
        /// </summary>
        public virtual ContentMode CMode { get; set; }
        public virtual CourseType CType { get; set; }
        public virtual CalType CalType { get; set; }
        public virtual Calendar Calendar { get; set; }
        public virtual Company Company { get; set; }
        public virtual Department Department { get; set; }
        public virtual Faculty Faculty { get; set; }
        public virtual Term Term { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual ICollection<ExamCategory> ExamCategory { get; set; }
        public virtual ICollection<VClassEnrollment> VClassEnrollment { get; set; }
        public virtual ICollection<ContentFile> ContentFile { get; set; }
        public virtual ICollection<Exam> Exam { get; set; }
        public virtual ICollection<DataImport> DataImport { get; set; }
        public virtual ICollection<VClass> VClass { get; set; }
        public virtual ICollection<AssignmentEnrollment> AssignmentEnrollment { get; set; }
    }
}
