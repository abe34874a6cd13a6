/*
 * Maps VClass.VClassFile, which links a StorageFile to an online class. VClassId is nullable, and
 * Deleted is a stored flag, so such rows stay in the table.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("VClassFile", Schema = "VClass")]
    public class VClassFile
    {
        [Key]
        public int VFileId { get; set; }
        public int FileId { get; set; }
        public int? VClassId { get; set; }
        public bool Deleted { get; set; }
        public virtual StorageFile File { get; set; }
        public virtual VClass VClass { get; set; }
    }
}
