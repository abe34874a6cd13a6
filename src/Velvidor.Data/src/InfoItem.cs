/*
 * Maps one keyed entry of an Info group, holding a display value and value key, colors, an icon,
 * two spare data fields, a sort order and lock and enable flags.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("InfoItem", Schema = "App")]
    public partial class InfoItem
    {
        /// <summary>
        /// ItemId carries no [Key]; InfoId and ItemKey are the marked key properties, so an ItemKey
        /// is unique only within its Info.
        /// </summary>
        public int ItemId { get; set; }

        [Key]
        public int InfoId { get; set; }
        [Key]
        [StringLength(50)]
        public string ItemKey { get; set; }
        [Required]
        [StringLength(1000)]
        public string Value { get; set; }
        [Required]
        [StringLength(128)]
        public string ValueKey { get; set; }
        [StringLength(50)]
        public string Color { get; set; }
        [StringLength(50)]
        public string ColorLabel { get; set; }
        [StringLength(50)]
        public string Icon { get; set; }
        /// <summary>
        /// [Required] on a bool? keeps the column non-nullable even though the property type allows
        /// null.
        /// </summary>
        [Required]
        public bool? Locked { get; set; }
        [StringLength(50)]
        public string Data1 { get; set; }
        [StringLength(50)]
        public string Data2 { get; set; }
        public int InfoOrder { get; set; }
        [Required]
        public bool? Enable { get; set; }

        [ForeignKey("InfoId")]
        [InverseProperty("InfoItem")]
        public virtual Info Info { get; set; }
    }
}
