/*
 * Maps a stored file attached to an assignment to Assign.AssignmentFile2. FileId is both the key
 * and the foreign key to StorageFile, so each stored file has at most one row here. Exported,
 * ExportKey and PreviewUrl track its export, and Deleted flags it without removing the row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("AssignmentFile2", Schema = "Assign")]
    public class AssignmentFile2
    {
        public int CompanyId { get; set; }
        public int CourseId { get; set; }
        public int AssignmentId { get; set; }
        [Key]
        public int FileId { get; set; }
        public bool Exported { get; set; }
        [StringLength(128)]
        public string ExportKey { get; set; }
        [StringLength(1000)]
        public string PreviewUrl { get; set; }
        public bool Deleted { get; set; }

        [ForeignKey(nameof(AssignmentId))]
        [InverseProperty(nameof(Data.Assignment.AssignmentFile2))]
        public virtual Assignment Assignment { get; set; }
        [ForeignKey(nameof(FileId))]
        [InverseProperty(nameof(StorageFile.AssignmentFile2))]
        public virtual StorageFile File { get; set; }
    }
}
