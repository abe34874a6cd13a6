/*
 * Maps rows of Ntf.AnnounceFile2 through Entity Framework Core, linking one Announce to one
 * StorageFile by their ids and recording who attached it and when.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("AnnounceFile2", Schema = "Ntf")]
    public class AnnounceFile2
    {
        public int AnnounceId { get; set; }
        public int FileId { get; set; }
        /// <summary>
        /// AFileId alone is the key, so the same AnnounceId and FileId pair may occur in several
        /// rows.
        /// </summary>
        [Key]
        public int AFileId { get; set; }
        public int CUId { get; set; }
        [Required]
        [StringLength(100)]
        public string CUName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public bool Deleted { get; set; }

        [ForeignKey("AnnounceId")]
        [InverseProperty("AnnounceFile2")]
        public virtual Announce Announce { get; set; }
        [ForeignKey("FileId")]
        [InverseProperty("AnnounceFile2")]
        public virtual StorageFile File { get; set; }
    }
}
