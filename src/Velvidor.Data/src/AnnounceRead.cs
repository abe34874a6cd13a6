/*
 * Maps rows of Ntf.AnnounceRead. Each row tracks a user's reads of an announce: the first read
 * date, a count and the latest read. It has navigations to both Announce and User.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("AnnounceRead", Schema = "Ntf")]
    [Index(nameof(UserId), Name = "_dta_index_AnnounceRead_10_588581185__K2_1")]
    public class AnnounceRead
    {
        /// <summary>
        /// AnnounceId and UserId both carry [Key], so the two together form a composite key and
        /// neither is unique on its own.
        /// </summary>
        [Key]
        public int AnnounceId { get; set; }
        [Key]
        public int UserId { get; set; }
        /// <summary>
        /// ReadDate and LastRead use SQL Server datetime, which rounds to about 3 ms and cannot
        /// hold dates before 1753.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime ReadDate { get; set; }
        public int ReadCount { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime LastRead { get; set; }

        [ForeignKey("AnnounceId")]
        [InverseProperty("AnnounceRead")]
        public virtual Announce Announce { get; set; }
        [ForeignKey("UserId")]
        [InverseProperty("AnnounceRead")]
        public virtual User User { get; set; }
    }
}
