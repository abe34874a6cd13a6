using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    /// <summary>
    /// This table has no index attributes, unlike QuestionAnswerArchive, so lookups by session or
    /// question rely on whatever the database defines.
    /// </summary>
    [Table("QuestionAnswerArchive2", Schema = "Exam")]
    public class QuestionAnswerArchive2
    {
        public int CompanyId { get; set; }
        public int CourseId { get; set; }
        public int ExamId { get; set; }
        public int UserId { get; set; }
        public int EnrollmentId { get; set; }
        /// <summary>
        /// SessionId refers to ExamSessionArchive.SessionId, not to a live session.
        /// </summary>
        public int SessionId { get; set; }
        public int QuestionId { get; set; }
        public int EQuesionId { get; set; }
        [Key]
        public int AnswerId { get; set; }
        public int? ChoiceId { get; set; }
        /// <summary>
        /// شاخص پاسخ
        /// </summary>
        public int AnswerIndex { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AnswerDate { get; set; }
        [StringLength(4000)]
        public string? ChoiceIds { get; set; }
        /// <summary>
        /// پاسخ تشریحی برای سوالاتی چون فلش بک
        /// </summary>
        public string? AnswerText { get; set; }
        [Column(TypeName = "decimal(18, 2)")]
        public decimal? Score { get; set; }
        /// <summary>
        /// تغییر نمره توسط کاربر
        /// </summary>
        public bool ScoreEdit { get; set; }
        /// <summary>
        /// شماره کاربری که تغییر نمره داده
        /// </summary>
        public int? ScoreUId { get; set; }
        /// <summary>
        /// نام کاربری که تغییر نمره داده
        /// </summary>
        [StringLength(255)]
        public string? ScoreUName { get; set; }
        /// <summary>
        /// تاریخ تغییر نمره کاربر
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? ScoreDate { get; set; }
        /// <summary>
        /// آدرس آی پی
        /// </summary>
        [StringLength(50)]
        public string? AnswerIP { get; set; }
        /// <summary>
        /// آیا پاسخ صحیح است
        /// </summary>
        public bool IsRight { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        /// <summary>
        /// انصراف استاد
        /// </summary>
        public bool Canceled { get; set; }
        /// <summary>
        /// دلیل انصراف استاد
        /// </summary>
        [StringLength(255)]
        public string CancelMessage { get; set; } = null!;
        /// <summary>
        /// نمره دهی توسط هوش مصنوعی
        ///
        /// </summary>
        [StringLength(4000)]
        public string? ScoreDesc { get; set; }
        /// <summary>
        /// امتیاز دهی کامل شده
        ///
        /// </summary>
        public bool Scored { get; set; }

        /// <summary>
        /// Enrollment and Session point to the archive tables, so the parent archive rows must
        /// exist before these answers are saved.
        /// </summary>
        [ForeignKey("EnrollmentId")]
        [InverseProperty("QuestionAnswerArchive2")]
        public virtual ExamEnrollmentArchive Enrollment { get; set; } = null!;
        [ForeignKey("ExamId")]
        [InverseProperty("QuestionAnswerArchive2")]
        public virtual Exam Exam { get; set; } = null!;
        [ForeignKey("QuestionId")]
        [InverseProperty("QuestionAnswerArchive2")]
        public virtual Question Question { get; set; } = null!;
        /// <summary>
        /// This pairs with ExamSessionArchive.QuestionAnswerArchive2 through the "Session" inverse
        /// property.
        /// </summary>
        [ForeignKey("SessionId")]
        [InverseProperty("QuestionAnswerArchive2")]
        public virtual ExamSessionArchive Session { get; set; } = null!;
    }
}
