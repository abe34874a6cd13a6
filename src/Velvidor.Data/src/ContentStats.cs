/*
 * Holds at most one stats row per content item, keyed by ContentId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ContentStats", Schema = "Content")]
    public class ContentStats
    {
        [Key]
        public int ContentId { get; set; }
        /// <summary>
        /// The primary key is also the foreign key to Content.
        /// </summary>
        [ForeignKey("ContentId")]
        public virtual Content Content { get; set; }
    }
}
