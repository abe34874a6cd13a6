using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("Container", Schema = "App")]
public class Container
{
    [Key] public int ContainerId { get; set; }
    public int CourseId { get; set; }
    public int ContainerIndex { get; set; }
    [Column(TypeName = "datetime")] public DateTime? DateStart { get; set; }
    public virtual ICollection<Assignment> Assignment { get; set; } = new HashSet<Assignment>();
    public virtual ICollection<Content> Content { get; set; } = new HashSet<Content>();
    public virtual Course Course { get; set; }
    public virtual ICollection<Exam> Exam { get; set; } = new HashSet<Exam>();
    public virtual ICollection<VClass> VClass { get; set; } = new HashSet<VClass>();
}
