using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("Unit", Schema = "Uni")]
public class Unit
{
    [Key] public int UnitId { get; set; }
    public int CompanyId { get; set; }
    public bool? Enable { get; set; }
    public int CModeId { get; set; }
    public int CTypeId { get; set; }
    public bool LiveProviderAll { get; set; }
    public int SyncMode { get; set; }
    public Guid UniqueKey { get; set; }
    public int UnitType { get; set; }
    public int? CalendarId { get; set; }
    public int? DepartmentId { get; set; }
    public int? FacultyId { get; set; }
    public string ImportKey { get; set; }
    public string UnitCode { get; set; }
    public string UnitName { get; set; }
    public int? ParentId { get; set; }
    public virtual ICollection<Group> Group { get; set; } = new HashSet<Group>();
    public virtual ICollection<SyncItem> SyncItem { get; set; } = new HashSet<SyncItem>();
    public virtual ICollection<UnitManager> UnitManager { get; set; } = new HashSet<UnitManager>();
    public virtual ICollection<Announce> Announce { get; set; } = new HashSet<Announce>();
    public virtual ICollection<CourseStats> CourseStats { get; set; } = new HashSet<CourseStats>();
    public virtual ICollection<Lesson> Lesson { get; set; } = new HashSet<Lesson>();
    public virtual ICollection<LessonArchive> LessonArchive { get; set; } = new HashSet<LessonArchive>();
    public virtual Calendar Calendar { get; set; }
    public virtual Company Company { get; set; }
    public virtual Department Department { get; set; }
    public virtual Faculty Faculty { get; set; }
    public virtual ICollection<Ticket> Ticket { get; set; } = new HashSet<Ticket>();
    public virtual ICollection<GroupStats> GroupStats { get; set; } = new HashSet<GroupStats>();
    public virtual ICollection<Course> Course { get; set; } = new HashSet<Course>();
    public virtual ICollection<DataImport> DataImport { get; set; } = new HashSet<DataImport>();
    public virtual UnitStats UnitStats { get; set; }
    public virtual ICollection<User> User { get; set; } = new HashSet<User>();
    public virtual ICollection<UserProfile> UserProfile { get; set; } = new HashSet<UserProfile>();
}
