/*
 * Maps an App.HelpDoc entry with a TypeId, an Enable flag, audit columns and an optional support
 * category.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("HelpDoc", Schema = "App")]
    public class HelpDoc
    {
        [Key]
        public int HelpDocId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        public bool Enable { get; set; }
        public int TypeId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        /// <summary>
        /// CategoryId is nullable, so a help document can have no SupportCategory; unlike in Faq,
        /// the category link here is optional.
        /// </summary>
        public int? CategoryId { get; set; }
        public virtual SupportCategory Category { get; set; }
    }
}
