/*
 * Maps a row of up to three color strings, each at most 50 characters, identified by ColorId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ColorSet", Schema = "App")]
    public partial class ColorSet
    {
        [Key]
        public int ColorId { get; set; }

        [StringLength(50)]
        public string Color1 { get; set; }
        [StringLength(50)]
        public string Color2 { get; set; }
        [StringLength(50)]
        public string Color3 { get; set; }
    }
}
