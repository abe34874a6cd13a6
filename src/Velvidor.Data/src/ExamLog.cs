/*
 * Entity Framework Core entity for the Exam.ExamLog table, keyed by LogId. UserId and SessionId
 * are stored as plain integers with no navigation properties, so no relationships are declared for
 * them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("ExamLog", Schema = "Exam")]
public class ExamLog
{
    [Key]
    public int LogId { get; set; }

    public int UserId { get; set; }

    public int SessionId { get; set; }

    /// <summary>
    /// Required with no length limit, unlike the optional AnswerId and AnswerText.
    /// </summary>
    [Required]
    public string LogData { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime LogDate { get; set; }

    public int? AnswerId { get; set; }

    public string AnswerText { get; set; }
}
