using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("Term", Schema = "Calendar")]
public class Term
{
    [Key] public int TermId { get; set; }
    public bool SyncEnable { get; set; }
    public bool? Weekly { get; set; }
    public int CalendarId { get; set; }
    public int? WeekId { get; set; }
    public bool IsActive { get; set; }
    public string Name { get; set; }
    public int Year { get; set; }
    [Column(TypeName = "datetime")] public DateTime CDate { get; set; }
    public int CUId { get; set; }
    public string CUName { get; set; }
    [Column(TypeName = "datetime")] public DateTime StartDate { get; set; }
    [Column(TypeName = "datetime")] public DateTime EndDate { get; set; }
    public int TermNo { get; set; }
    [Column(TypeName = "datetime")] public DateTime UDate { get; set; }
    public int UUId { get; set; }
    public string UUName { get; set; }
    public int WeeksCount { get; set; }
    public virtual ICollection<Group> Group { get; set; } = new HashSet<Group>();
    public virtual ICollection<Assignment> Assignment { get; set; } = new HashSet<Assignment>();
    public virtual ICollection<Question> Question { get; set; } = new HashSet<Question>();
    public virtual ICollection<Content> Content { get; set; } = new HashSet<Content>();
    public virtual ICollection<TermWeek> TermWeek { get; set; } = new HashSet<TermWeek>();
    public virtual ICollection<Lesson> Lesson { get; set; } = new HashSet<Lesson>();
    public virtual TermStats TermStats { get; set; }
    public virtual ICollection<LessonArchive> LessonArchive { get; set; } = new HashSet<LessonArchive>();
    public virtual ICollection<Course> Course { get; set; } = new HashSet<Course>();
    public virtual ICollection<Exam> Exam { get; set; } = new HashSet<Exam>();
    public virtual Calendar CalendarNavigation { get; set; }
    public virtual TermWeek Week { get; set; }
    public virtual ICollection<DataImport> DataImport { get; set; } = new HashSet<DataImport>();
    public virtual ICollection<VClass> VClass { get; set; } = new HashSet<VClass>();
    public virtual ICollection<Calendar> Calendar { get; set; } = new HashSet<Calendar>();
}
