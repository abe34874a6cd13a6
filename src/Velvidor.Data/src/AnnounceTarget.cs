/*
 * Maps Ntf.AnnounceTarget, linking an announce to its targets. The key spans AnnounceId, TargetId
 * and TargetType, so one target id may appear under several types.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("AnnounceTarget", Schema = "Ntf")]
    public class AnnounceTarget
    {
        [Key]
        public int AnnounceId { get; set; }
        [Key]
        public int TargetId { get; set; }
        [Key]
        public int TargetType { get; set; }

        [ForeignKey("AnnounceId")]
        [InverseProperty("AnnounceTarget")]
        public virtual Announce Announce { get; set; }
    }
}
