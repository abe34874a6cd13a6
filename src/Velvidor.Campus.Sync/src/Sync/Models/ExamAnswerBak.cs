/*
 * Flat record of one answer in an exam session, carrying exam, user, enrollment, session and
 * question ids. The answer may be text, a nullable int, or both; AnswerDate is nullable while
 * CDate is not.
 */
using System;
namespace Velvidor.Campus.Sync.Models
{

    public class ExamAnswerBak
    {
        public int ExamId { get; set; }

        public int UserId { get; set; }

        public int EnrollmentId { get; set; }

        public int SessionId { get; set; }

        public int QuestionId { get; set; }

        public int AnswerId { get; set; }

        public DateTime? AnswerDate { get; set; }

        public string AnswerText { get; set; }

        public int? Answer { get; set; }

        public string AnswerIP { get; set; }

        public bool IsRight { get; set; }
        public DateTime CDate { get; set; }

        public int CUId { get; set; }

        public int AnswerIndex { get; set; }
    }
}
