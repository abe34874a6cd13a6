/*
 * Carries questions, their choices and a learner's answers between data access and views.
 * QuestionView holds a question's body, answer key, classification, weight, score and
 * cancel/delete/archive state, with its choices attached. ChoiceView describes one option with its
 * order, correctness, label and optional data and map files. AnswerView extends a question with
 * one enrollment's answer in a session, grading data and display flags.
 */
using System;
using System.Collections.Generic;

namespace Velvidor.Models
{
    public class QuestionView
    {
        public int? CourseId { get; set; }
        public int? ExamId { get; set; }
        public int? QuestionId { get; set; }
        public int? EQuesionId { get; set; }
        public int? QNo { get; set; }
        public int TypeId { get; set; }
        public int BodyType { get; set; }
        public string Body { get; set; }
        public string Preview { get; set; }
        public string Answer { get; set; }
        public string AnswerLabels { get; set; }
        public int? TitleId { get; set; }
        public virtual string TitleName { get; set; }
        public int? DLevelId { get; set; }
        public virtual string DLevelName { get; set; }
        public int? Weight { get; set; }
        public decimal? Score { get; set; }
        public bool Canceled { get; set; }
        public int CancelType { get; set; }
        public int? CancelUId { get; set; }
        public DateTime? CancelDate { get; set; }
        public bool Deleted { get; set; }
        public bool Archived { get; set; }
        /// <summary>
        /// Choice rows attached to the question. The ChoiceOrder value on each row gives its
        /// position.
        /// </summary>
        public IEnumerable<ChoiceView> Choices { get; set; }
        public int FontLevel { get; set; }
    }
    public class ChoiceView
    {
        public int CourseId { get; set; }
        public int? ExamId { get; set; }
        public int TypeId { get; set; }
        public int ChoiceId { get; set; }
        public int ChoiceOrder { get; set; }

        public bool IsRight { get; set; }
        public string Label { get; set; }
        public string Data { get; set; }
        public int? DataFileId { get; set; }
        public string Map { get; set; }
        public int? MapFileId { get; set; }
    }
    /// <summary>
    /// A question as seen through one learner's answer. It adds the session and enrollment, the
    /// selected choice or choice list, any written answer text, and scoring by a grader (score
    /// limit, description, grader id and name, and date).
    /// </summary>
    public class AnswerView : QuestionView
    {
        public int UserId { get; set; }
        public int EnrollmentId { get; set; }
        public int SessionId { get; set; }
        public int AnswerId { get; set; }
        public int? ChoiceId { get; set; }
        public int AnswerIndex { get; set; }
        public DateTime? AnswerDate { get; set; }
        /// <summary>
        /// Holds several selected choices as one string, while ChoiceId holds a single selection.
        /// </summary>
        public string ChoiceIds { get; set; }
        public string AnswerText { get; set; }
        public decimal? ScoreMax { get; set; }
        public bool Scored { get; set; }
        public string ScoreDesc { get; set; }
        public int? ScoreUId { get; set; }
        public string ScoreUName { get; set; }
        public DateTime? ScoreDate { get; set; }
        public string AnswerIP { get; set; }
        /// <summary>
        /// Declared with new, so it is reached through an AnswerView reference, not through
        /// QuestionView.
        /// </summary>
        public new bool IsRight { get; set; }

        public string CancelMessage { get; set; }

        public bool PrintMode { get; set; }
    }
}
