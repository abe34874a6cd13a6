/*
 * Entity for one answer row in Exam.QuestionAnswer, keyed by AnswerId. Each row repeats the
 * company, course, exam, user, enrollment, session, question and EQuesionId ids as int columns,
 * and six navigation properties reuse them as foreign keys to EQuestion, ExamEnrollment, Exam,
 * Question, ExamSession and User. The remaining columns hold choice data, answer text, a nullable
 * score with who edited it and when, correctness, cancellation and scoring flags. The composite
 * indexes cover lookups that start from SessionId, QuestionId, EQuesionId or CompanyId.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    /// <summary>
    /// پاسخ های داده شده به سوالات آزمون
    /// </summary>
    [Table("QuestionAnswer", Schema = "Exam")]
    [Index(new string[] { "QuestionId" }, Name = "_dta_index_QuestionAnswer_5_1357456110__K7")]
    [Index(new string[] { "SessionId" }, Name = "_dta_index_QuestionAnswer_10_166343707__K6")]
    [Index(new string[] { "SessionId", "IsRight", "QuestionId" }, Name = "_dta_index_QuestionAnswer_10_166343707__K6_K21_K7_9_14")]
    [Index(new string[] { "SessionId", "EQuesionId" }, Name = "_dta_index_QuestionAnswer_10_166343707__K6_K8_14_21_24")]
    [Index(new string[] { "SessionId", "UserId", "EQuesionId", "QuestionId", "AnswerIndex", "AnswerId" }, Name = "_dta_index_QuestionAnswer_10_166343707__K6_K4_K8_K7_K11_K9_3_12_13_14_21_24")]
    [Index(new string[] { "CompanyId", "CourseId", "ExamId", "UserId", "EnrollmentId", "SessionId", "QuestionId", "EQuesionId", "AnswerId", "ChoiceId", "AnswerIndex", "AnswerDate" }, Name = "_dta_index_QuestionAnswer_10_1784445481__K1_K2_K3_K4_K5_K6_K7_K8_K9_K10_K11_K12_13_14_15_16_17_18_19_20_21_22_23_24_25_26_27")]
    [Index(new string[] { "EQuesionId", "CompanyId", "CourseId", "ExamId", "UserId", "EnrollmentId", "SessionId", "QuestionId", "AnswerId", "ChoiceId", "AnswerIndex", "AnswerDate" }, Name = "_dta_index_QuestionAnswer_10_1784445481__K8_K1_K2_K3_K4_K5_K6_K7_K9_K10_K11_K12_13_14_15_16_17_18_19_20_21_22_23_24_25_26_27")]
    public class QuestionAnswer
    {
        public int CompanyId { get; set; }
        public int CourseId { get; set; }
        public int ExamId { get; set; }
        public int UserId { get; set; }
        public int EnrollmentId { get; set; }
        public int SessionId { get; set; }
        public int QuestionId { get; set; }
        // EQuesionId is spelled this way in the property, the ForeignKey attribute and the index
        // lists, so every use must change together.
        public int EQuesionId { get; set; }
        [Key]
        public int AnswerId { get; set; }
        // ChoiceId is nullable, while ChoiceIds is a separate text column of up to 4000
        // characters, so an answer can carry neither, one or both.
        public int? ChoiceId { get; set; }
        /// <summary>
        /// شاخص پاسخ
        /// </summary>
        public int AnswerIndex { get; set; }
        // AnswerDate is nullable while CDate below is required, so only CDate is sure to hold a
        // value.
        [Column(TypeName = "datetime")]
        public DateTime? AnswerDate { get; set; }
        [StringLength(4000)]
        public string? ChoiceIds { get; set; }
        /// <summary>
        /// پاسخ تشریحی برای سوالاتی چون فلش بک
        /// </summary>
        public string? AnswerText { get; set; }
        // A null Score is distinct from zero, and stored values keep two decimal places.
        [Column(TypeName = "decimal(18, 2)")]
        public decimal? Score { get; set; }
        /// <summary>
        /// تغییر نمره توسط کاربر
        /// </summary>
        public bool? ScoreEdit { get; set; }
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
        // CDate is a required datetime, so it must fall in SQL Server's datetime range, years 1753
        // onward, before saving.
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

        // Each ForeignKey names an int property above, and each InverseProperty names the
        // QuestionAnswer collection on the target type, so both strings must follow any rename.
        [ForeignKey("EQuesionId")]
        [InverseProperty("QuestionAnswer")]
        public virtual EQuestion EQuesion { get; set; } = null!;
        [ForeignKey("EnrollmentId")]
        [InverseProperty("QuestionAnswer")]
        public virtual ExamEnrollment Enrollment { get; set; } = null!;
        [ForeignKey("ExamId")]
        [InverseProperty("QuestionAnswer")]
        public virtual Exam Exam { get; set; } = null!;
        [ForeignKey("QuestionId")]
        [InverseProperty("QuestionAnswer")]
        public virtual Question Question { get; set; } = null!;
        // Session points to ExamSession, not ExamSessionArchive.
        [ForeignKey("SessionId")]
        [InverseProperty("QuestionAnswer")]
        public virtual ExamSession Session { get; set; } = null!;
        // UserId feeds both this User navigation and several indexes, so it must hold an existing
        // user id.
        [ForeignKey("UserId")]
        [InverseProperty("QuestionAnswer")]
        public virtual User User { get; set; } = null!;
    }
}
