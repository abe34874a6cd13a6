/*
 * Entity for a row of `Calendar.CalType`: only a key, plus the inverse collection of the `Course`
 * rows that refer to it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("CalType", Schema = "Calendar")]
    public class CalType
    {
        public CalType()
        {
            Course = new HashSet<Course>();
        }

        [Key]
        public int CalTypeId { get; set; }
        public virtual ICollection<Course> Course { get; set; }
    }
}
