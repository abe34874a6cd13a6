/*
 * Maps Course.GroupWeekScore with only its integer key, GroupWeekScoreId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("GroupWeekScore", Schema = "Course")]
    public class GroupWeekScore
    {
        [Key]
        public int GroupWeekScoreId { get; set; }
    }
}
