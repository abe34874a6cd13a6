using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("Company", Schema = "App")]
public class Company
{
    [Key] public int CompanyId { get; set; }
    [Column(TypeName = "datetime")] public DateTime CDate { get; set; }
    public int CUId { get; set; }
    public int CustomerId { get; set; }
    public bool Enable { get; set; }
    public int Template { get; set; }
    [Column(TypeName = "datetime")] public DateTime UDate { get; set; }
    public int UUId { get; set; }
    public int UserId { get; set; }
    public string CompanyKey { get; set; }
    public string CompanyName { get; set; }
    public string Email { get; set; }
    public string Host { get; set; }
    public virtual ICollection<Group> Group { get; set; } = new HashSet<Group>();
    public virtual ICollection<CompanySetting> CompanySetting { get; set; } = new HashSet<CompanySetting>();
    public virtual ICollection<SupportTitle> SupportTitle { get; set; } = new HashSet<SupportTitle>();
    public virtual ICollection<Device> Device { get; set; } = new HashSet<Device>();
    public virtual ICollection<Social> Social { get; set; } = new HashSet<Social>();
    public virtual ICollection<Ldap> Ldap { get; set; } = new HashSet<Ldap>();
    public virtual ICollection<Announce> Announce { get; set; } = new HashSet<Announce>();
    public virtual ICollection<Login> Login { get; set; } = new HashSet<Login>();
    public virtual ICollection<CourseStats> CourseStats { get; set; } = new HashSet<CourseStats>();
    public virtual ICollection<Host> HostNavigation { get; set; } = new HashSet<Host>();
    public virtual ICollection<Unit> Unit { get; set; } = new HashSet<Unit>();
    public virtual ICollection<GroupStats> GroupStats { get; set; } = new HashSet<GroupStats>();
    public virtual ICollection<Course> Course { get; set; } = new HashSet<Course>();
    public virtual ICollection<Department> Department { get; set; } = new HashSet<Department>();
    public virtual ICollection<Faculty> Faculty { get; set; } = new HashSet<Faculty>();
    public virtual CompanyStatsLive CompanyStatsLive { get; set; }
    public virtual ICollection<DataImport> DataImport { get; set; } = new HashSet<DataImport>();
    public virtual ICollection<UnitStats> UnitStats { get; set; } = new HashSet<UnitStats>();
    public virtual CompanyStats CompanyStats { get; set; }
    public virtual ICollection<Calendar> Calendar { get; set; } = new HashSet<Calendar>();
    public virtual ICollection<Faq> Faq { get; set; } = new HashSet<Faq>();
    public virtual ICollection<User> User { get; set; } = new HashSet<User>();
    public virtual ICollection<UserSearch> UserSearch { get; set; } = new HashSet<UserSearch>();
    public virtual ICollection<UserDevice> UserDevice { get; set; } = new HashSet<UserDevice>();
}
