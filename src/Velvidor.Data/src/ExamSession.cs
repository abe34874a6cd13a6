/*
 * Entity Framework Core entity for the Exam.ExamSession table, keyed by SessionId. Each session
 * links to one ExamEnrollment through EnrollmentId and one Exam through ExamId. Its QuestionAnswer
 * and QuestionAnswerArchive rows refer back to it through their Session navigations. The remaining
 * counters, flags and dates are plain columns with no logic in the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

/// <summary>
/// Property order in each Index attribute sets the column order. Two indexes lead with Deleted and
/// one with ExamId then Archived, so queries filtering on those flags before narrowing by
/// enrollment or session can use them.
/// </summary>
[Table("ExamSession", Schema = "Exam")]
[Index("EnrollmentId", "SessionId", Name = "_dta_index_ExamSession_10_785437872__K4_K5_1_2_3_6_7_8_9_10_11_12_13_14_15_16_17_18")]
[Index("Deleted", "Scored", "EnrollmentId", "SessionId", Name = "_dta_index_ExamSession_10_929490440__K16_K20_K4_K5")]
[Index("Deleted", "SessionId", "EnrollmentId", Name = "_dta_index_ExamSession_10_929490440__K16_K5_K4_20")]
[Index("SessionId", "SEndDate", Name = "_dta_index_ExamSession_10_929490440__K5_K22")]
[Index("ExamId", "Archived", "SessionId", Name = "_dta_index_ExamSession_5_530973118__K1_K19_K5")]
[Index("SessionId", Name = "_dta_index_ExamSession_5_854502323__K5")]
public class ExamSession
{
    public int ExamId { get; set; }

    public int UserId { get; set; }

    public int CEId { get; set; }

    public int EnrollmentId { get; set; }

    [Key]
    public int SessionId { get; set; }

    public byte Status { get; set; }

    /// <summary>
    /// The datetime column type has lower precision than .NET DateTime, so saved values are rounded
    /// to SQL Server datetime precision.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime StartDate { get; set; }

    /// <summary>
    /// EndDate and AbsoluteEnd are nullable, while SEndDate is not and always holds a value.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? EndDate { get; set; }

    public bool EndAuto { get; set; }

    public byte EndType { get; set; }

    public int QCount { get; set; }

    public int RCount { get; set; }

    public int WCount { get; set; }

    public int CCount { get; set; }

    /// <summary>
    /// decimal(18, 2) keeps only two fractional digits, so a score like 87.456 is not stored with
    /// its third decimal.
    /// </summary>
    [Column(TypeName = "decimal(18, 2)")]
    public decimal Score { get; set; }

    public bool Deleted { get; set; }

    /// <summary>
    /// The length limits cap stored text at 4000 characters here and 64 for ClientIP.
    /// </summary>
    [StringLength(4000)]
    public string ClientBrowser { get; set; }

    [StringLength(64)]
    public string ClientIP { get; set; }

    public bool Archived { get; set; }

    public bool Scored { get; set; }

    public int NCount { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime SEndDate { get; set; }

    public int SDuration { get; set; }

    public bool LogsArchived { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? AbsoluteEnd { get; set; }

    [ForeignKey("EnrollmentId")]
    [InverseProperty("ExamSession")]
    public virtual ExamEnrollment Enrollment { get; set; }

    [ForeignKey("ExamId")]
    [InverseProperty("ExamSession")]
    public virtual Exam Exam { get; set; }

    /// <summary>
    /// Both answer collections start empty rather than null.
    /// </summary>
    [InverseProperty("Session")]
    public virtual ICollection<QuestionAnswer> QuestionAnswer { get; set; } = new HashSet<QuestionAnswer>();

    [InverseProperty("Session")]
    public virtual ICollection<QuestionAnswerArchive> QuestionAnswerArchive { get; set; } = new HashSet<QuestionAnswerArchive>();
}
