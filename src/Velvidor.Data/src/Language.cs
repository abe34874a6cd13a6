/*
 * Maps a language with its code, names, flag and enable switch, and is the parent of both
 * AppResource and LanguageResx rows through their LanguageId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Language", Schema = "App")]
    public partial class Language
    {
        /// <summary>
        /// Both navigation sets start empty, so a new Language can collect child rows before it is
        /// saved.
        /// </summary>
        public Language()
        {
            AppResource = new HashSet<AppResource>();
            LanguageResx = new HashSet<LanguageResx>();
        }

        [Key]
        public int LanguageId { get; set; }
        [Required]
        [StringLength(5)]
        public string Code { get; set; }
        [Required]
        [StringLength(50)]
        public string NameShort { get; set; }
        [Required]
        [StringLength(50)]
        public string Name { get; set; }
        [Required]
        [StringLength(50)]
        public string Flag { get; set; }
        [Required]
        public bool? Enable { get; set; }

        /// <summary>
        /// InverseProperty pairs each collection with the Language property on the child class, so
        /// EF Core builds one relationship per child type instead of two.
        /// </summary>
        [InverseProperty("Language")]
        public virtual ICollection<AppResource> AppResource { get; set; }
        [InverseProperty("Language")]
        public virtual ICollection<LanguageResx> LanguageResx { get; set; }
    }
}
