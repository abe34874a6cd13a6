/*
 * Links a QuestionId to a ContainerId. The composite key allows each pair only once, and no
 * navigations are declared.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("QuestionContainer", Schema = "Exam")]
    [PrimaryKey(nameof(QuestionId), nameof(ContainerId))]
    public class QuestionContainer
    {
        public int QuestionId { get; set; }
        public int ContainerId { get; set; }
    }
}
