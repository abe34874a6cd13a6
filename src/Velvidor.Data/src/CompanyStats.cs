/*
 * Holds a ProfitTotal per company in Stats.CompanyStats, sharing the company's primary key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("CompanyStats", Schema = "Stats")]
    public class CompanyStats
    {
        [Key]
        public int CompanyId { get; set; }
        public int ProfitTotal { get; set; }
        /// <summary>
        /// Makes the key also the foreign key, so each row belongs to exactly one Company.
        /// </summary>
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }
    }
}
