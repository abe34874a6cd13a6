/*
 * Entity Framework entity for a row of `Ntf.Announce`, with its targets, files, read records and
 * the owning company, course, group, unit and user. The optional links use nullable keys and the
 * user link a required one. The constructor fills the collections so new rows can take children
 * right away.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Announce", Schema = "Ntf")]
    public class Announce
    {
        public Announce()
        {
            AnnounceTarget = new HashSet<AnnounceTarget>();
            AnnounceFile2 = new HashSet<AnnounceFile2>();
            AnnounceRead = new HashSet<AnnounceRead>();
        }

        /// <summary>
        /// `AnnounceId` is the primary key set by the `Key` attribute.
        /// </summary>
        [Key]
        public int AnnounceId { get; set; }
        public bool Enable { get; set; }
        /// <summary>
        /// Following Entity Framework naming, `CompanyId`, `UnitId`, `CourseId` and `GroupId` are
        /// the foreign keys of the matching navigations. They are nullable, so those links are
        /// optional.
        /// </summary>
        public int? CompanyId { get; set; }
        /// <summary>
        /// The `datetime` column type keeps SQL Server's `datetime` precision, which rounds to
        /// about 3 milliseconds, not the wider `datetime2`.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? DateStart { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? DateEnd { get; set; }
        public bool Deleted { get; set; }
        public int? UnitId { get; set; }
        public int? CourseId { get; set; }
        public int? GroupId { get; set; }
        public bool DateLimit { get; set; }
        public int TargetType { get; set; }
        public string TargetRoles { get; set; }
        /// <summary>
        /// `UserId` is not nullable, so every announce must point at an existing `User` row.
        /// </summary>
        public int UserId { get; set; }
        public int Importance { get; set; }
        public string Body { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        public bool Notify { get; set; }
        public bool ShowConfirm { get; set; }
        public bool ShowStartup { get; set; }
        public string Title { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        /// <summary>
        /// The navigations are virtual, so lazy-loading proxies can override them if the context
        /// turns that on.
        /// </summary>
        public virtual ICollection<AnnounceTarget> AnnounceTarget { get; set; }
        public virtual Company Company { get; set; }
        public virtual Course Course { get; set; }
        public virtual Group Group { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<AnnounceFile2> AnnounceFile2 { get; set; }
        public virtual ICollection<AnnounceRead> AnnounceRead { get; set; }
    }
}
