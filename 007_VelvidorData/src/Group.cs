using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("Group", Schema = "Course")]
public class Group
{
    [Key] public int GroupId { get; set; }
    public int Status { get; set; }
    public int TermId { get; set; }
    public int CourseId { get; set; }
    public string Name { get; set; }
    public bool Deleted { get; set; }
    [Column(TypeName = "datetime")] public DateTime CDate { get; set; }
    public int CUId { get; set; }
    public string CUName { get; set; }
    public int CompanyId { get; set; }
    public bool Enable { get; set; }
    [Column(TypeName = "datetime")] public DateTime UDate { get; set; }
    public int UUId { get; set; }
    public string UUName { get; set; }
    public Guid UniqueKey { get; set; }
    public int UnitId { get; set; }
    public int? DepartmentId { get; set; }
    public int? FacultyId { get; set; }
    public virtual Company Company { get; set; }
    public virtual Course Course { get; set; }
    public virtual Department Department { get; set; }
    public virtual Faculty Faculty { get; set; }
    public virtual Term Term { get; set; }
    public virtual Unit Unit { get; set; }
    public virtual ICollection<Assignment> Assignment { get; set; } = new HashSet<Assignment>();
    public virtual ICollection<GroupTeacher> GroupTeacher { get; set; } = new HashSet<GroupTeacher>();
    public virtual ICollection<Content> Content { get; set; } = new HashSet<Content>();
    public virtual ICollection<ExamEnrollment> ExamEnrollment { get; set; } = new HashSet<ExamEnrollment>();
    public virtual ICollection<Announce> Announce { get; set; } = new HashSet<Announce>();
    public virtual ICollection<VClassGroup> VClassGroup { get; set; } = new HashSet<VClassGroup>();
    public virtual ICollection<AssignmentGroup> AssignmentGroup { get; set; } = new HashSet<AssignmentGroup>();
    public virtual ICollection<Lesson> Lesson { get; set; } = new HashSet<Lesson>();
    public virtual ICollection<ContentEnrollment> ContentEnrollment { get; set; } = new HashSet<ContentEnrollment>();
    public virtual ICollection<LessonArchive> LessonArchive { get; set; } = new HashSet<LessonArchive>();
    public virtual GroupStats GroupStats { get; set; }
    public virtual ICollection<ContentGroup> ContentGroup { get; set; } = new HashSet<ContentGroup>();
    public virtual ICollection<Enrollment> Enrollment { get; set; } = new HashSet<Enrollment>();
    public virtual ICollection<Exam> Exam { get; set; } = new HashSet<Exam>();
    public virtual ICollection<DataImport> DataImport { get; set; } = new HashSet<DataImport>();
    public virtual ICollection<VClass> VClass { get; set; } = new HashSet<VClass>();
    public virtual ICollection<ExamGroup> ExamGroup { get; set; } = new HashSet<ExamGroup>();
    public virtual ICollection<AssignmentEnrollment> AssignmentEnrollment { get; set; } = new HashSet<AssignmentEnrollment>();
}
