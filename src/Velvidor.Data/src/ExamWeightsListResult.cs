/*
 * A result shape with no key or table mapping. WeightId and TitleId are nullable, so a row may
 * carry a level with no weight or title, and TitleName and DLevelName start null until filled.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    public class ExamWeightsListResult
    {
        public int? WeightId { get; set; }
        public int ExamId { get; set; }
        public int? TitleId { get; set; }
        public string? TitleName { get; set; } = null!;
        public int DLevelId { get; set; }
        public string DLevelName { get; set; } = null!;
        public int QuestionsTotal { get; set; }
        public int QuestionsCanceled { get; set; }
        public int QuestionsCount { get; set; }
        public int QWeight { get; set; }
        public decimal QScore { get; set; }
    }
}
