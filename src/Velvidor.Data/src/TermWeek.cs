/*
 * Maps Calendar.TermWeek, one week with start and end dates, its week-of-year number, the
 * WeekStart and WeekEnd integers and a ScoreEnable flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("TermWeek", Schema = "Calendar")]
    public class TermWeek
    {
        public TermWeek()
        {
            // Term collects the terms whose WeekId names this week. TermId and TermNavigation
            // point to a single term, which is a separate link from this collection.
            Term = new HashSet<Term>();
        }

        [Key]
        public int WeekId { get; set; }
        public bool ScoreEnable { get; set; }
        public int WeekEnd { get; set; }
        public int WeekOfYear { get; set; }
        public int WeekStart { get; set; }
        public int? TermId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime DateEnd { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime DateStart { get; set; }
        /// <summary>
        /// An optional one-to-one stats row keyed by the same WeekId.
        /// </summary>
        public virtual TermWeekStats TermWeekStats { get; set; }
        public virtual Term TermNavigation { get; set; }
        public virtual ICollection<Term> Term { get; set; }
    }
}
