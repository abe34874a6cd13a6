/*
 * Maps Stats.TermWeekStats, a one-to-one extension of TermWeek. WeekId is its primary key and,
 * through the ForeignKey attribute, also the link to that week.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("TermWeekStats", Schema = "Stats")]
    public class TermWeekStats
    {
        [Key]
        public int WeekId { get; set; }
        [ForeignKey("WeekId")]
        public virtual TermWeek Week { get; set; }
    }
}
