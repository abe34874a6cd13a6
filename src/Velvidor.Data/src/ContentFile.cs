/*
 * Describes a file in Content.ContentFile, owned by a user and a course, with a content type and
 * an optional one-to-one ContentFileStats row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ContentFile", Schema = "Content")]
    public class ContentFile
    {
        /// <summary>
        /// Content.FileId refers to StorageFile, not to this key.
        /// </summary>
        [Key]
        public int FileId { get; set; }
        public bool Enable { get; set; }
        public bool Shared { get; set; }
        public int UserId { get; set; }
        public int CourseId { get; set; }
        public int TypeId { get; set; }
        public virtual ContentFileStats ContentFileStats { get; set; }
        public virtual Course Course { get; set; }
        public virtual ContentType Type { get; set; }
        public virtual User User { get; set; }
    }
}
