/*
 * Maps a localized resource row in the App schema, with a type code, an optional group and a text
 * value, tied to one Language through LanguageId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("AppResource", Schema = "App")]
    public partial class AppResource
    {
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string RType { get; set; }
        [StringLength(512)]
        public string RGroup { get; set; }
        /// <summary>
        /// Both LanguageId and RKey carry [Key], so one RKey can hold a separate value for each
        /// language.
        /// </summary>
        [Key]
        public int LanguageId { get; set; }
        [Key]
        [StringLength(128)]
        public string RKey { get; set; }
        [Required]
        public string RValue { get; set; }

        [ForeignKey("LanguageId")]
        [InverseProperty("AppResource")]
        public virtual Language Language { get; set; }
    }
}
