using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("CourseType", Schema = "App")]
public class CourseType
{
    [Key] public int CTypeId { get; set; }
    public virtual ICollection<Course> Course { get; set; } = new HashSet<Course>();
}
