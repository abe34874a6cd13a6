using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("Title", Schema = "App")]
public class Title
{
    [Key] public int TitleId { get; set; }
    public bool Enable { get; set; }
    public int Revision { get; set; }
    public int CourseId { get; set; }
    public virtual ICollection<Question> Question { get; set; } = new HashSet<Question>();
    public virtual ICollection<EQuestion> EQuestion { get; set; } = new HashSet<EQuestion>();
    public virtual Course Course { get; set; }
}
