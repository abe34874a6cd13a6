/*
 * Maps a row of Exam.EQuestion that links an exam to a question. The row carries the question's
 * order, weight, score and cancel state, plus its answers.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("EQuestion", Schema = "Exam")]
    public class EQuestion
    {
        /// <summary>
        /// Starts QuestionAnswer as an empty set so a new instance can take answers before anything
        /// is loaded.
        /// </summary>
        public EQuestion()
        {
            QuestionAnswer = new HashSet<QuestionAnswer>();
        }

        /// <summary>
        /// [Key] is needed here because EQuesionId matches neither Id nor EQuestionId, the names EF
        /// Core picks by convention.
        /// </summary>
        [Key]
        public int EQuesionId { get; set; }
        public int CancelType { get; set; }
        public int QuestionOrder { get; set; }
        public int TermId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        public int Weight { get; set; }
        public int ExamId { get; set; }
        public int QuestionId { get; set; }
        /// <summary>
        /// TitleId is nullable, so the Title link is optional, while ExamId and QuestionId are
        /// required links.
        /// </summary>
        public int? TitleId { get; set; }
        public bool Canceled { get; set; }
        public int CompanyId { get; set; }
        public int CourseId { get; set; }
        public bool Deleted { get; set; }
        public decimal Score { get; set; }
        public virtual Exam Exam { get; set; }
        public virtual Question Question { get; set; }
        public virtual Title Title { get; set; }
        public virtual ICollection<QuestionAnswer> QuestionAnswer { get; set; }
    }
}
