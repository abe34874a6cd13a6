/*
 * Maps Storage.StorageFile, the record of one stored file. It holds where the file lives
 * (StorageId, Url, Path), its name and size, and what produced it (SourceType, SourceId,
 * SourceKey). It also carries print state and usage counters. Other entities such as AnnounceFile2
 * point at it through FileId, and each InverseProperty("File") pairs a collection here with their
 * File navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("StorageFile", Schema = "Storage")]
    public class StorageFile
    {
        /// <summary>
        /// Creating every collection up front lets a new file gain related rows through Add without
        /// null checks. EF Core reuses these existing sets when it loads related data.
        /// </summary>
        public StorageFile()
        {
            AnnounceFile2 = new HashSet<AnnounceFile2>();
            AssignmentExport = new HashSet<AssignmentExport>();
            Content = new HashSet<Content>();
            TicketFile = new HashSet<TicketFile>();
            VClassFile = new HashSet<VClassFile>();
        }

        /// <summary>
        /// StorageId and CompanyId are plain ints with no navigation declared, unlike TypeId, which
        /// links to FileType below.
        /// </summary>
        public int StorageId { get; set; }
        public int CompanyId { get; set; }
        public int TypeId { get; set; }
        public Guid UniqueKey { get; set; }
        [Key]
        public int FileId { get; set; }
        [StringLength(1000)]
        public string Url { get; set; }
        [StringLength(1000)]
        public string Path { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
        [StringLength(255)]
        public string NormalizeName { get; set; }
        public int? Size { get; set; }
        [Required]
        [StringLength(100)]
        public string SourceType { get; set; }
        public int? SourceId { get; set; }
        [StringLength(100)]
        public string SourceKey { get; set; }
        [StringLength(255)]
        public string SourceTitle { get; set; }
        public int? Duration { get; set; }
        public int? PagesCount { get; set; }
        /// <summary>
        /// PagesData has no StringLength, so it maps to an unbounded text column.
        /// </summary>
        public string PagesData { get; set; }
        public int PrintState { get; set; }
        [StringLength(1000)]
        public string PrintMessage { get; set; }
        public bool Printed { get; set; }
        public int PrintTry { get; set; }
        public int? CountDownload { get; set; }
        public int CountUsed { get; set; }
        public bool Archived { get; set; }
        public bool Deleted { get; set; }
        public int CUId { get; set; }
        [Required]
        [StringLength(100)]
        public string CUName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        /// <summary>
        /// The update fields are nullable here, so a file that was never updated keeps UUId, UDate
        /// and UUName null.
        /// </summary>
        public int? UUId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? UDate { get; set; }
        [StringLength(100)]
        public string UUName { get; set; }
        public int? RefId { get; set; }

        [ForeignKey("TypeId")]
        [InverseProperty("StorageFile")]
        public virtual FileType Type { get; set; }
        /// <summary>
        /// AssignmentFile2 is a single reference, not a collection, so at most one such row relates
        /// to this file.
        /// </summary>
        [InverseProperty("File")]
        public virtual AssignmentFile2 AssignmentFile2 { get; set; }
        [InverseProperty("File")]
        public virtual ICollection<AnnounceFile2> AnnounceFile2 { get; set; }
        [InverseProperty("File")]
        public virtual ICollection<AssignmentExport> AssignmentExport { get; set; }
        [InverseProperty("File")]
        public virtual ICollection<Content> Content { get; set; }
        [InverseProperty("File")]
        public virtual ICollection<TicketFile> TicketFile { get; set; }
        [InverseProperty("File")]
        public virtual ICollection<VClassFile> VClassFile { get; set; }
    }
}
