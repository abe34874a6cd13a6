/*
 * Maps a company row in App.Company and serves as the principal for every collection below.
 * Children such as Course, Department, Device, DataImport and CompanySetting point back through
 * their CompanyId. The constructor gives each collection navigation an empty HashSet, so children
 * can be added to a new company before saving. CompanyStats and CompanyStatsLive are single
 * references because those tables use CompanyId as their own primary key, which allows at most one
 * row of each per company.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Company", Schema = "App")]
    public class Company
    {
        public Company()
        {
            Group = new HashSet<Group>();
            CompanySetting = new HashSet<CompanySetting>();
            SupportTitle = new HashSet<SupportTitle>();
            Device = new HashSet<Device>();
            Social = new HashSet<Social>();
            Ldap = new HashSet<Ldap>();
            Announce = new HashSet<Announce>();
            Login = new HashSet<Login>();
            CourseStats = new HashSet<CourseStats>();
            HostNavigation = new HashSet<Host>();
            Unit = new HashSet<Unit>();
            GroupStats = new HashSet<GroupStats>();
            Course = new HashSet<Course>();
            Department = new HashSet<Department>();
            Faculty = new HashSet<Faculty>();
            DataImport = new HashSet<DataImport>();
            UnitStats = new HashSet<UnitStats>();
            Calendar = new HashSet<Calendar>();
            Faq = new HashSet<Faq>();
            User = new HashSet<User>();
            UserSearch = new HashSet<UserSearch>();
            UserDevice = new HashSet<UserDevice>();
        }

        [Key]
        public int CompanyId { get; set; }
        /// <summary>
        /// Mapped to the database datetime column type instead of the provider's default DateTime
        /// mapping; UDate below is mapped the same way.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public int CustomerId { get; set; }
        public bool Enable { get; set; }
        public int Template { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public int UserId { get; set; }
        public string CompanyKey { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Host is a plain string column; the collection of Host entities is the separate
        /// HostNavigation property below.
        /// </summary>
        public string Host { get; set; }
        public virtual ICollection<Group> Group { get; set; }
        public virtual ICollection<CompanySetting> CompanySetting { get; set; }
        public virtual ICollection<SupportTitle> SupportTitle { get; set; }
        public virtual ICollection<Device> Device { get; set; }
        public virtual ICollection<Social> Social { get; set; }
        public virtual ICollection<Ldap> Ldap { get; set; }
        public virtual ICollection<Announce> Announce { get; set; }
        public virtual ICollection<Login> Login { get; set; }
        public virtual ICollection<CourseStats> CourseStats { get; set; }
        /// <summary>
        /// Named HostNavigation because the class already has a string member called Host, and C#
        /// does not let two members share a name.
        /// </summary>
        public virtual ICollection<Host> HostNavigation { get; set; }
        public virtual ICollection<Unit> Unit { get; set; }
        public virtual ICollection<GroupStats> GroupStats { get; set; }
        public virtual ICollection<Course> Course { get; set; }
        public virtual ICollection<Department> Department { get; set; }
        public virtual ICollection<Faculty> Faculty { get; set; }
        /// <summary>
        /// One-to-one: CompanyStatsLive is keyed by CompanyId, so each company has at most one such
        /// row, or none.
        /// </summary>
        public virtual CompanyStatsLive CompanyStatsLive { get; set; }
        public virtual ICollection<DataImport> DataImport { get; set; }
        public virtual ICollection<UnitStats> UnitStats { get; set; }
        /// <summary>
        /// Same one-to-one shape as CompanyStatsLive, through the CompanyStats primary key.
        /// </summary>
        public virtual CompanyStats CompanyStats { get; set; }
        public virtual ICollection<Calendar> Calendar { get; set; }
        public virtual ICollection<Faq> Faq { get; set; }
        public virtual ICollection<User> User { get; set; }
        public virtual ICollection<UserSearch> UserSearch { get; set; }
        public virtual ICollection<UserDevice> UserDevice { get; set; }
    }
}
