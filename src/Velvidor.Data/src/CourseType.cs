/*
 * Lookup row in App.CourseType keyed by CTypeId; each Course refers to one through CTypeId and its
 * CType navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("CourseType", Schema = "App")]
    public class CourseType
    {
        public CourseType()
        {
            Course = new HashSet<Course>();
        }

        [Key]
        public int CTypeId { get; set; }
        public virtual ICollection<Course> Course { get; set; }
    }
}
