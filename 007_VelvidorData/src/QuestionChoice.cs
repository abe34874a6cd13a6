using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("QuestionChoice", Schema = "Exam")]
public class QuestionChoice
{
    [Key] public int ChoiceId { get; set; }
    public int QuestionId { get; set; }
    public virtual Question Question { get; set; }
}
