/*
 * Entity for the Exam.ExamStats table, holding aggregate counters and score figures for an exam.
 * ExamId is both the primary key and the foreign key to Exam, so there is one row per exam.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    /// <summary>
    /// آمار آزمون
    /// </summary>
    [Table("ExamStats", Schema = "Exam")]
    [Index(nameof(ExamId), Name = "_dta_index_ExamStats_5_866974315__K1_2_3_6")]
    public class ExamStats
    {
        /// <summary>
        /// شماره آزمون
        /// </summary>
        [Key]
        public int ExamId { get; set; }
        /// <summary>
        /// تعداد عمومی دفعات برگزاری
        /// </summary>
        public int SessionCount { get; set; }
        /// <summary>
        /// تعداد عمومی دفعات شرکت
        /// </summary>
        public int EnrollCount { get; set; }
        /// <summary>
        /// ScoreAvg and ScoreMax are stored as decimal(18, 2), so averages keep only two decimal
        /// places.
        /// </summary>
        [Column(TypeName = "decimal(18, 2)")]
        public decimal ScoreAvg { get; set; }
        [Column(TypeName = "decimal(18, 2)")]
        public decimal ScoreMax { get; set; }
        public int EnrollActive { get; set; }
        public int EnrollTotal { get; set; }
        public int AttCount { get; set; }
        public int AttTotal { get; set; }
        public int SCount { get; set; }
        public int ACount { get; set; }
        public int RCount { get; set; }
        public int WCount { get; set; }
        public int ECount { get; set; }
        public int CCount { get; set; }
        public int SessionNew { get; set; }

        /// <summary>
        /// The InverseProperty name must match the navigation on Exam, and because ExamId is the
        /// key, that side sees at most one stats row.
        /// </summary>
        [ForeignKey("ExamId")]
        [InverseProperty("ExamStats")]
        public virtual Exam Exam { get; set; } = null!;
    }
}
