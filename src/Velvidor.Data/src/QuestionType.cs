/*
 * Maps a question type with ChoiceHas and Enable flags, and the questions that use it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("QuestionType", Schema = "App")]
    public class QuestionType
    {
        public QuestionType()
        {
            Question = new HashSet<Question>();
        }

        /// <summary>
        /// [Key] is needed here because TypeId matches neither Id nor QuestionTypeId.
        /// </summary>
        [Key]
        public int TypeId { get; set; }
        public bool ChoiceHas { get; set; }
        public bool Enable { get; set; }
        public virtual ICollection<Question> Question { get; set; }
    }
}
