/*
 * Maps Course.TeacherWeek with only its integer key, so rows carry identity and nothing else.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("TeacherWeek", Schema = "Course")]
    public class TeacherWeek
    {
        [Key]
        public int TeacherWeekId { get; set; }
    }
}
