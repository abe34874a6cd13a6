/*
 * Maps one answer choice of a question, with its order, correctness flag, label, data and map.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("QuestionChoice", Schema = "Exam")]
    public class QuestionChoice
    {
        [Key]
        public int ChoiceId { get; set; }
        public int QuestionId { get; set; }
        /// <summary>
        /// DataFileId and MapFileId are nullable and have no navigation in this class.
        /// </summary>
        public int ChoiceOrder { get; set; } public bool IsRight { get; set; } public string Label { get; set; } public string Data { get; set; } public int? DataFileId { get; set; } public string Map { get; set; } public int? MapFileId { get; set; }
        public virtual Question Question { get; set; }
    }
}
