/*
 * Join entity for Exam.QuestionCategory pairing a QuestionId with a CategoryId, both marked as
 * key. Only CategoryId has a navigation, to ExamCategory.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    /// <summary>
    /// تعیین عناوین انتخاب شده برای هر سوال
    /// </summary>
    [Table("QuestionCategory", Schema = "Exam")]
    public class QuestionCategory
    {
        [Key]
        public int QuestionId { get; set; }
        [Key]
        public int CategoryId { get; set; }

        /// <summary>
        /// The inverse is ExamCategory's QuestionCategory collection.
        /// </summary>
        [ForeignKey("CategoryId")]
        [InverseProperty("QuestionCategory")]
        public virtual ExamCategory Category { get; set; } = null!;
    }
}
