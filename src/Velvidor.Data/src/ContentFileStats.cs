/*
 * Holds at most one stats row per ContentFile, keyed by FileId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ContentFileStats", Schema = "Content")]
    public class ContentFileStats
    {
        [Key]
        public int FileId { get; set; }
        /// <summary>
        /// The key doubles as the foreign key to ContentFile.
        /// </summary>
        [ForeignKey("FileId")]
        public virtual ContentFile File { get; set; }
    }
}
