/*
 * A plain result shape with no table, key or index attributes, in which each instance carries one
 * session's ids, its nullable start date, a question count and two display flags.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    public class ExamSessionsBatchResult
    {
        public int ExamId { get; set; }
        public int UserId { get; set; }
        public int EnrollmentId { get; set; }
        public int SessionId { get; set; }
        public DateTime? DateStart { get; set; } = null!;
        public int QuestionsCount { get; set; }
        public bool QuestionsShuffle { get; set; }
        public bool ViewQuestionsMix { get; set; }
    }
}
