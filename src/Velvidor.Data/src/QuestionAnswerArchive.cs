/*
 * Entity for Exam.QuestionAnswerArchive, keyed by AnswerId, with the same columns as
 * QuestionAnswer. Here ScoreEdit is a plain bool, and there are four navigations, to
 * ExamEnrollment, Exam, Question and ExamSession, each through InverseProperty
 * QuestionAnswerArchive. EQuesionId and UserId are stored and indexed but have no navigation.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    /// <summary>
    /// آرشیو پاسخ های داده شده به سوالات آزمون
    /// </summary>
    [Table("QuestionAnswerArchive", Schema = "Exam")]
    [Index(new string[] { "QuestionId", "IsRight", "AnswerId" }, Name = "_dta_index_QuestionAnswerArchive_5_201975996__K7_K21_K9_14")]
    [Index(new string[] { "EQuesionId" }, Name = "_dta_index_QuestionAnswerArchive_5_201975996__K8_6_14_21_24")]
    [Index(new string[] { "SessionId", "AnswerDate" }, Name = "_dta_index_QuestionAnswerArchive_10_264440066__K6_K12_13")]
    [Index(new string[] { "SessionId", "UserId", "AnswerId", "QuestionId", "EQuesionId", "AnswerIndex" }, Name = "_dta_index_QuestionAnswerArchive_10_264440066__K6_K4_K9_K7_K8_K11_3_12_13_14_15_21_24")]
    [Index(new string[] { "EQuesionId", "AnswerId", "CompanyId", "CourseId", "ExamId", "UserId", "EnrollmentId", "SessionId", "QuestionId", "ChoiceId", "AnswerIndex", "AnswerDate" }, Name = "_dta_index_QuestionAnswerArchive_10_264440066__K8_K9_K1_K2_K3_K4_K5_K6_K7_K10_K11_K12_13_14_15_16_17_18_19_20_21_22_23_24_25_")]
    [Index(new string[] { "CompanyId", "CourseId", "ExamId", "UserId", "EnrollmentId", "SessionId", "QuestionId", "EQuesionId", "AnswerId", "ChoiceId", "AnswerIndex", "AnswerDate" }, Name = "_dta_index_QuestionAnswerArchive_10_264440066__K1_K2_K3_K4_K5_K6_K7_K8_K9_K10_K11_K12_13_14_15_16_17_18_19_20_21_22_23_24_25_")]
    public class QuestionAnswerArchive
    {
        // All ids below are plain int columns, and only ExamId, EnrollmentId, SessionId and
        // QuestionId are reused as foreign keys.
        public int CompanyId { get; set; }
        public int CourseId { get; set; }
        public int ExamId { get; set; }
        public int UserId { get; set; }
        public int EnrollmentId { get; set; }
        public int SessionId { get; set; }
        public int QuestionId { get; set; }
        public int EQuesionId { get; set; }
        // AnswerId is the only key, so two rows with the same AnswerId cannot both be stored.
        [Key]
        public int AnswerId { get; set; }
        public int? ChoiceId { get; set; }
        /// <summary>
        /// شاخص پاسخ
        /// </summary>
        public int AnswerIndex { get; set; }
        // AnswerDate may be null, and the index on SessionId and AnswerDate covers this column
        // second.
        [Column(TypeName = "datetime")]
        public DateTime? AnswerDate { get; set; }
        // ChoiceIds is free text of up to 4000 characters, separate from the single nullable
        // ChoiceId.
        [StringLength(4000)]
        public string? ChoiceIds { get; set; }
        /// <summary>
        /// پاسخ تشریحی برای سوالاتی چون فلش بک
        /// </summary>
        public string? AnswerText { get; set; }
        // Score keeps two decimal places and may be null, while ScoreEdit below is non-nullable
        // unlike in QuestionAnswer, so a null copied from there must become true or false.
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
        // CDate is required and stored as datetime, so it must lie in years 1753 onward before
        // saving.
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

        // Enrollment points to ExamEnrollment, whereas QuestionAnswerArchive2 points to
        // ExamEnrollmentArchive, and the InverseProperty name must match the collection on
        // ExamEnrollment.
        [ForeignKey("EnrollmentId")]
        [InverseProperty("QuestionAnswerArchive")]
        public virtual ExamEnrollment Enrollment { get; set; } = null!;
        [ForeignKey("ExamId")]
        [InverseProperty("QuestionAnswerArchive")]
        public virtual Exam Exam { get; set; } = null!;
        [ForeignKey("QuestionId")]
        [InverseProperty("QuestionAnswerArchive")]
        public virtual Question Question { get; set; } = null!;
        // Session points to ExamSession rather than ExamSessionArchive, so SessionId must name a
        // row in the ExamSession table.
        [ForeignKey("SessionId")]
        [InverseProperty("QuestionAnswerArchive")]
        public virtual ExamSession Session { get; set; } = null!;
    }
}
