using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    /// <summary>
    /// سوالات آزمون
    /// </summary>
    [Table("Question", Schema = "Exam")]
    [Index(new string[] { "QuestionId" }, Name = "_dta_index_Question_10_1438016254__K7_2_24_25_26_28_29_30")]
    [Index(new string[] { "QuestionId", "TypeId" }, Name = "_dta_index_Question_10_959394537__K7_K17_10")]
    [Index(new string[] { "QuestionId", "Deleted" }, Name = "_dta_index_Question_10_959394537__K7_K24")]
    [Index(new string[] { "CourseId", "Deleted" }, Name = "_dta_index_Question_5_831498191__K2_K24_8")]
    [Index(new string[] { "QuestionId", "DLevelId", "CourseId" }, Name = "_dta_index_Question_5_831498191__K7_K18_K2")]
    [Index(new string[] { "QuestionId", "Deleted", "DLevelId", "CourseId" }, Name = "_dta_index_Question_5_831498191__K7_K24_K18_K2")]
    public class Question
    {
        // All five navigation collections start empty so a new question can be linked without null
        // checks.
        public Question()
        {
            EQuestion = new HashSet<EQuestion>();
            QuestionAnswer = new HashSet<QuestionAnswer>();
            QuestionAnswerArchive = new HashSet<QuestionAnswerArchive>();
            QuestionAnswerArchive2 = new HashSet<QuestionAnswerArchive2>();
            QuestionChoice = new HashSet<QuestionChoice>();
        }

        public int CompanyId { get; set; }
        public int CourseId { get; set; }
        public int TermId { get; set; }
        public int UserId { get; set; }
        // RefId, ExamId and CopyFrom are optional plain ids. Only CopyFrom's comment ties it to a
        // source question.
        public int? RefId { get; set; }
        /// <summary>
        /// شماره آزمونی که کاپی شده
        /// </summary>
        public int? ExamId { get; set; }
        // The six indexes below all lead with QuestionId or CourseId. They differ only in the
        // Deleted, DLevelId and TypeId columns they add.
        [Key]
        public int QuestionId { get; set; }
        public int QNo { get; set; }
        // Answer and AnswerLabels are nvarchar(4000) and non-nullable. An empty value must be an
        // empty string.
        [StringLength(4000)]
        public string Answer { get; set; } = null!;
        [StringLength(4000)]
        public string AnswerLabels { get; set; } = null!;
        public int ChoicesCount { get; set; }
        public int? ChoiceId { get; set; }
        public bool? ChoiceRight { get; set; }
        /// <summary>
        /// احتمالا فاقد استفاده
        /// </summary>
        public int BodyType { get; set; }
        // [Required] makes the Body column NOT NULL. Its length is not limited here, unlike
        // Answer.
        [Required]
        public string Body { get; set; } = null!;
        /// <summary>
        /// احتمالا فاقد استفاده
        /// </summary>
        public string? Preview { get; set; }
        public int TypeId { get; set; }
        public int DLevelId { get; set; }
        // TitleId is nullable, so the Title navigation may be null. Course, Term, Type and User
        // are always required.
        public int? TitleId { get; set; }
        /// <summary>
        /// آیا این سوال در فهرست کل سوالات ارائه می شود
        /// </summary>
        [Required]
        public bool? Shared { get; set; }
        public bool Archived { get; set; }
        public int? ArchivedUId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? ArchivedDate { get; set; }
        /// <summary>
        /// تعداد پاسخ ها
        /// </summary>
        public int QCount { get; set; }
        /// <summary>
        /// تعداد پاسخ های صحیح
        /// </summary>
        public int ACount { get; set; }
        /// <summary>
        /// تعداد پاسخ های غلط
        /// </summary>
        public int RCount { get; set; }
        /// <summary>
        /// تعداد کل پاسخ های بدون در نظر گرفته نمودن انصراف
        /// </summary>
        public int WCount { get; set; }
        /// <summary>
        /// تعداد انصراف ها
        /// </summary>
        public int ECount { get; set; }
        /// <summary>
        /// تعداد پاسخ های لحاظ نشده
        /// </summary>
        public int CCount { get; set; }
        /// <summary>
        /// تعداد حضور
        /// </summary>
        public int NCount { get; set; }
        // Deleted is a flag, so deleted questions stay in the table and queries must filter on it.
        // Several indexes include Deleted for that purpose.
        public bool Deleted { get; set; }
        public int CUId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        // CUName and UUName are required and limited to 100 characters. Longer names fail on save.
        [Required]
        [StringLength(100)]
        public string CUName { get; set; } = null!;
        public int UUId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        [Required]
        [StringLength(100)]
        public string UUName { get; set; } = null!;
        /// <summary>
        /// شماره سوال مرجع ایجاد کپی
        /// </summary>
        public int? CopyFrom { get; set; }
        /// <summary>
        /// جهت مقالسه با صفحه آزمون، بنابراین یک صفحه آزمون نمایشی می شود و محتویات نمایش داده شده در ادیتور محاسبه می گردد و سطح فیلد به صورت دینامیک بدست می آید و برای پر شدن این فیلد ناچار به این است که همان صفحه آزمون را اعمال کنیم حتی الامکان ظاهر صفحه به همان صورت نمایش در صفحه آزمون باشد
        /// </summary>
        public int FontLevel { get; set; }

        [ForeignKey("CourseId")]
        [InverseProperty("Question")]
        public virtual Course Course { get; set; } = null!;
        [ForeignKey("TermId")]
        [InverseProperty("Question")]
        public virtual Term Term { get; set; } = null!;
        // This navigation is optional because TitleId is nullable.
        [ForeignKey("TitleId")]
        [InverseProperty("Question")]
        public virtual Title? Title { get; set; }
        [ForeignKey("TypeId")]
        [InverseProperty("Question")]
        public virtual QuestionType Type { get; set; } = null!;
        [ForeignKey("UserId")]
        [InverseProperty("Question")]
        public virtual User User { get; set; } = null!;
        // Each inverse collection pairs with a Question navigation on the other side. Renaming
        // either side breaks the mapping.
        [InverseProperty("Question")]
        public virtual ICollection<EQuestion> EQuestion { get; set; } = null!;
        [InverseProperty("Question")]
        public virtual ICollection<QuestionAnswer> QuestionAnswer { get; set; } = null!;
        [InverseProperty("Question")]
        public virtual ICollection<QuestionAnswerArchive> QuestionAnswerArchive { get; set; } = null!;
        [InverseProperty("Question")]
        public virtual ICollection<QuestionAnswerArchive2> QuestionAnswerArchive2 { get; set; } = null!;
        [InverseProperty("Question")]
        public virtual ICollection<QuestionChoice> QuestionChoice { get; set; } = null!;
    }
}
