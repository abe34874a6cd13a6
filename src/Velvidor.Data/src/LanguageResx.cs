/*
 * Maps one translation entry for a language, prefix and key, with its text, a required context, an
 * optional location and confirmation and translation flags.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("LanguageResx", Schema = "App")]
    public partial class LanguageResx
    {
        /// <summary>
        /// Three properties carry [Key], so the same Key may repeat under another Prefix or another
        /// LanguageId.
        /// </summary>
        [Key]
        public int LanguageId { get; set; }
        [Key]
        [StringLength(128)]
        public string Prefix { get; set; }
        [Key]
        [StringLength(128)]
        public string Key { get; set; }
        [Required]
        public string Value { get; set; }
        [Required]
        [StringLength(50)]
        public string Context { get; set; }
        [StringLength(128)]
        public string Location { get; set; }
        [Required]
        public bool? Confirmed { get; set; }
        public bool Translated { get; set; }

        [ForeignKey("LanguageId")]
        [InverseProperty("LanguageResx")]
        public virtual Language Language { get; set; }
    }
}
