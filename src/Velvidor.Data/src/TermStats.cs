/*
 * Maps Stats.TermStats, a one-to-one companion of Term whose key TermId is also the foreign key to
 * that term.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("TermStats", Schema = "Stats")]
    public class TermStats
    {
        [Key]
        public int TermId { get; set; }
        [ForeignKey("TermId")]
        public virtual Term Term { get; set; }
    }
}
