/*
 * Entity Framework Core entity for one archived exam session row in the Exam.ExamSessionArchive
 * table, keyed by SessionId and indexed on EnrollmentId and on SessionId with EnrollmentId. It
 * holds the unit, course, term, group, exam, user and enrollment ids as plain int columns, along
 * with session timing, counts, score and client details. Its QuestionAnswerArchive2 collection is
 * the other side of QuestionAnswerArchive2.Session, which joins on that class's SessionId.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    /// <summary>
    /// آرشیو آزمون‌های برگزار شده
    /// </summary>
    [Table("ExamSessionArchive", Schema = "Exam")]
    [Index(nameof(EnrollmentId), Name = "ind_enrollmentid")]
    [Index(new string[] { "SessionId", "EnrollmentId" }, Name = "_dta_index_ExamSessionArchive_5_1302503919__K10_K8")]
    public class ExamSessionArchive
    {
        public ExamSessionArchive()
        {
            // Starting with an empty set lets code Add answers to a new session without a null
            // check.
            QuestionAnswerArchive2 = new HashSet<QuestionAnswerArchive2>();
        }

        public int UnitId { get; set; }
        public int CourseId { get; set; }
        public int TermId { get; set; }
        public int GroupId { get; set; }
        public int CEId { get; set; }
        public int ExamId { get; set; }
        public int UserId { get; set; }
        public int EnrollmentId { get; set; }
        public Guid UniqueKey { get; set; }
        [Key]
        public int SessionId { get; set; }
        public byte Status { get; set; }
        // SQL Server datetime stores only years 1753 onward, so StartDate, and likewise SEndDate,
        // must be set before saving, because a default DateTime in year 1 cannot be stored.
        [Column(TypeName = "datetime")]
        public DateTime StartDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// پایان اتوماتیک
        /// </summary>
        public bool EndAuto { get; set; }
        public byte EndType { get; set; }
        public int QCount { get; set; }
        public int RCount { get; set; }
        public int WCount { get; set; }
        public int CCount { get; set; }
        // Score is stored with two decimal places, so finer fractions are rounded on save.
        [Column(TypeName = "decimal(18, 2)")]
        public decimal Score { get; set; }
        public bool Deleted { get; set; }
        [StringLength(4000)]
        public string ClientBrowser { get; set; } = null!;
        [StringLength(64)]
        public string ClientIP { get; set; } = null!;
        public bool Archived { get; set; }
        /// <summary>
        /// اتمام نمره دهی
        /// </summary>
        public bool Scored { get; set; }
        public int NCount { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime SEndDate { get; set; }
        public int SDuration { get; set; }
        public bool LogsArchived { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AbsoluteEnd { get; set; }

        [InverseProperty("Session")]
        public virtual ICollection<QuestionAnswerArchive2> QuestionAnswerArchive2 { get; set; } = null!;
    }
}
