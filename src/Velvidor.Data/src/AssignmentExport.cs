/*
 * Maps an export of an assignment to the Assign.AssignmentExport table, keyed by ExportId, with
 * its status code, status message and creator. FileId is nullable, so the File navigation is null
 * until a stored file is linked. Deleted, together with DUId, DUName and DDate, marks a row as
 * removed while keeping it in the table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("AssignmentExport", Schema = "Assign")]
    public class AssignmentExport
    {
        public int AssignmentId { get; set; }
        [Key]
        public int ExportId { get; set; }
        public int? FileId { get; set; }
        public int Status { get; set; }
        [StringLength(1000)]
        public string StatusMessage { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        [Required]
        [StringLength(255)]
        public string CUName { get; set; }
        public bool Deleted { get; set; }
        public int? DUId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? DDate { get; set; }
        [StringLength(255)]
        public string DUName { get; set; }

        [ForeignKey(nameof(AssignmentId))]
        [InverseProperty(nameof(Data.Assignment.AssignmentExport))]
        public virtual Assignment Assignment { get; set; }
        [ForeignKey(nameof(FileId))]
        [InverseProperty(nameof(StorageFile.AssignmentExport))]
        public virtual StorageFile File { get; set; }
    }
}
