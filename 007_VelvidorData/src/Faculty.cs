using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("Faculty", Schema = "Uni")]
public class Faculty
{
    [Key] public int FacultyId { get; set; }
    [Column(TypeName = "datetime")] public DateTime CDate { get; set; }
    public int CUId { get; set; }
    public string CUName { get; set; }
    public int SyncMode { get; set; }
    public int TypeId { get; set; }
    [Column(TypeName = "datetime")] public DateTime UDate { get; set; }
    public int UUId { get; set; }
    public string UUName { get; set; }
    public Guid UniqueKey { get; set; }
    public int? CalendarId { get; set; }
    public int CompanyId { get; set; }
    public int? ManagerId { get; set; }
    public bool Enable { get; set; }
    public string FacultyCode { get; set; }
    public string FacultyName { get; set; }
    public string ImportKey { get; set; }
    public virtual ICollection<Group> Group { get; set; } = new HashSet<Group>();
    public virtual FacultyStats FacultyStats { get; set; }
    public virtual ICollection<Lesson> Lesson { get; set; } = new HashSet<Lesson>();
    public virtual ICollection<LessonArchive> LessonArchive { get; set; } = new HashSet<LessonArchive>();
    public virtual ICollection<Unit> Unit { get; set; } = new HashSet<Unit>();
    public virtual ICollection<Ticket> Ticket { get; set; } = new HashSet<Ticket>();
    public virtual ICollection<Course> Course { get; set; } = new HashSet<Course>();
    public virtual ICollection<Department> Department { get; set; } = new HashSet<Department>();
    public virtual Calendar Calendar { get; set; }
    public virtual Company Company { get; set; }
    public virtual User Manager { get; set; }
    public virtual ICollection<DataImport> DataImport { get; set; } = new HashSet<DataImport>();
    public virtual ICollection<User> User { get; set; } = new HashSet<User>();
    public virtual ICollection<UserProfile> UserProfile { get; set; } = new HashSet<UserProfile>();
}
