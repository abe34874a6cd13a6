/*
 * Entity for Exam.ExamWeight keyed by WeightId, where each row ties one exam to an optional
 * DLevelId and CategoryId, with question counts, QWeight and a two-decimal QScore.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    /// <summary>
    /// جدول وزن عناوین و سطوح سوالات برای هر آزمون
    /// </summary>
    [Table("ExamWeight", Schema = "Exam")]
    public class ExamWeight
    {
        public int ExamId { get; set; }
        public int? DLevelId { get; set; }
        public int? CategoryId { get; set; }
        [Key]
        public int WeightId { get; set; }
        public int QuestionsCount { get; set; }
        public int QuestionsTotal { get; set; }
        public int QWeight { get; set; }
        [Column(TypeName = "decimal(18, 2)")]
        public decimal QScore { get; set; }

        /// <summary>
        /// ExamId is not the key here, so one exam can own many weight rows.
        /// </summary>
        [ForeignKey("ExamId")]
        [InverseProperty("ExamWeight")]
        public virtual Exam Exam { get; set; } = null!;
    }
}
