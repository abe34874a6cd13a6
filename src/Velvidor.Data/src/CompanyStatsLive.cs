/*
 * Keys a Stats.CompanyStatsLive row by CompanyId, giving each company at most one row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("CompanyStatsLive", Schema = "Stats")]
    public class CompanyStatsLive
    {
        [Key]
        public int CompanyId { get; set; }
        /// <summary>
        /// Binds the primary key to the Company foreign key.
        /// </summary>
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }
    }
}
