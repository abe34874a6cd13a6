using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("Course", Schema = "Course")]
public class Course
{
    [Key] public int CourseId { get; set; }
    public bool? Enable { get; set; }
    public int UnitId { get; set; }
    public bool? AuditEnable { get; set; }
    [Column(TypeName = "datetime")] public DateTime CDate { get; set; }
    public int CModeId { get; set; }
    public int CTypeId { get; set; }
    public int CUId { get; set; }
    public string CUName { get; set; }
    public int CompanyId { get; set; }
    public int EnrollType { get; set; }
    public bool IsActive { get; set; }
    public bool ScoringEnable { get; set; }
    public int Semester { get; set; }
    public int Status { get; set; }
    public bool SyncEnable { get; set; }
    [Column(TypeName = "datetime")] public DateTime UDate { get; set; }
    public int UUId { get; set; }
    public string UUName { get; set; }
    public Guid UniqueKey { get; set; }
    public int CalTypeId { get; set; }
    public int CalendarId { get; set; }
    public int? DepartmentId { get; set; }
    public int? FacultyId { get; set; }
    public int? TermId { get; set; }
    public string Code { get; set; }
    public bool Deleted { get; set; }
    public string ImportKey { get; set; }
    public string Name { get; set; }
    public bool Paid { get; set; }
    public string Syllabus { get; set; }
    public virtual ICollection<Group> Group { get; set; } = new HashSet<Group>();
    public virtual ICollection<SyncItem> SyncItem { get; set; } = new HashSet<SyncItem>();
    public virtual ICollection<Assignment> Assignment { get; set; } = new HashSet<Assignment>();
    public virtual ICollection<Question> Question { get; set; } = new HashSet<Question>();
    public virtual ICollection<Content> Content { get; set; } = new HashSet<Content>();
    public virtual ICollection<ExamEnrollment> ExamEnrollment { get; set; } = new HashSet<ExamEnrollment>();
    public virtual ICollection<Announce> Announce { get; set; } = new HashSet<Announce>();
    public virtual ICollection<Container> Container { get; set; } = new HashSet<Container>();
    public virtual ICollection<Lecture> Lecture { get; set; } = new HashSet<Lecture>();
    public virtual CourseStats CourseStats { get; set; }
    public virtual ICollection<ContentEnrollment> ContentEnrollment { get; set; } = new HashSet<ContentEnrollment>();
    public virtual ICollection<Title> Title { get; set; } = new HashSet<Title>();
    public virtual ICollection<Ticket> Ticket { get; set; } = new HashSet<Ticket>();
    public virtual ICollection<GroupStats> GroupStats { get; set; } = new HashSet<GroupStats>();
    public virtual ICollection<Enrollment> Enrollment { get; set; } = new HashSet<Enrollment>();
    public virtual ContentMode CMode { get; set; }
    public virtual CourseType CType { get; set; }
    public virtual CalType CalType { get; set; }
    public virtual Calendar Calendar { get; set; }
    public virtual Company Company { get; set; }
    public virtual Department Department { get; set; }
    public virtual Faculty Faculty { get; set; }
    public virtual Term Term { get; set; }
    public virtual Unit Unit { get; set; }
    public virtual ICollection<ExamCategory> ExamCategory { get; set; } = new HashSet<ExamCategory>();
    public virtual ICollection<VClassEnrollment> VClassEnrollment { get; set; } = new HashSet<VClassEnrollment>();
    public virtual ICollection<ContentFile> ContentFile { get; set; } = new HashSet<ContentFile>();
    public virtual ICollection<Exam> Exam { get; set; } = new HashSet<Exam>();
    public virtual ICollection<DataImport> DataImport { get; set; } = new HashSet<DataImport>();
    public virtual ICollection<VClass> VClass { get; set; } = new HashSet<VClass>();
    public virtual ICollection<AssignmentEnrollment> AssignmentEnrollment { get; set; } = new HashSet<AssignmentEnrollment>();
}
