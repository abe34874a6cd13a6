/*
 * Entity for a row of `Stats.CalendarStats`, in a one-to-one link with `Calendar`.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("CalendarStats", Schema = "Stats")]
    public class CalendarStats
    {
        [Key]
        public int CalendarId { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// `CalendarId` is both the primary key and the foreign key named here, so a stats row
        /// takes the key of the calendar it belongs to.
        /// </summary>
        [ForeignKey("CalendarId")]
        public virtual Calendar Calendar { get; set; }
    }
}
