/*
 * Maps a titled, lockable group in the App schema that owns its InfoItem rows through the InfoItem
 * collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Info", Schema = "App")]
    public partial class Info
    {
        public Info()
        {
            // Every new Info starts with an empty set, so items can be added without a null check.
            InfoItem = new HashSet<InfoItem>();
        }

        [Key]
        public int InfoId { get; set; }
        [Required]
        [StringLength(50)]
        public string Title { get; set; }
        [StringLength(50)]
        public string Module { get; set; }
        [Required]
        public bool? Locked { get; set; }
        [StringLength(50)]
        public string TitleKey { get; set; }

        [InverseProperty("Info")]
        public virtual ICollection<InfoItem> InfoItem { get; set; }
    }
}
