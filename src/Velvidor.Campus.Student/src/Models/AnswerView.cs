/*
 * Holds the exam question and answer data that a student sees while taking or reviewing an exam.
 * ChoiceView describes one choice of a question. AnswerView describes one question with its
 * recorded answer and a list of ChoiceView items. AnswerPreview and ChoicePreview extend these two
 * with display switches, scores and a per-choice selection flag. SessionAnswer is a flat variant
 * that keeps up to five choice texts in numbered properties instead of a list, and it derives the
 * right choice's text from AnswerRightId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus.Student.Models
{
    public class ChoiceView
    {
        public int ExamId { get; set; }
        public int QuestionId { get; set; }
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
    /// Adds only IsSelected, so a preview row keeps every ChoiceView field and gains one selection
    /// flag per choice.
    /// </summary>
    public class ChoicePreview : ChoiceView
    {
        public bool IsSelected { get; set; }
    }

    public class AnswerView
    {
        public int Index { get; set; }
        public bool Current { get; set; }
        public bool Progress { get; set; }
        public int ExamId { get; set; }
        public int EQuestionId { get; set; }
        public int QuestionId { get; set; }
        public int AnswerId { get; set; }
        public string ChoiceIds { get; set; }
        public int AnswerIndex { get; set; }

        public DateTime? AnswerDate { get; set; }
        public string AnswerText { get; set; }
        public bool IsRight { get; set; }

        public int QNo { get; set; }
        public int QuestionOrder { get; set; }
        public string Body { get; set; }
        public int QuestionType { get; set; }
        /// <summary>
        /// Choices holds plain ChoiceView items. AnswerPreview adds a separate PreviewChoices list
        /// of ChoicePreview, and nothing here keeps the two lists in step.
        /// </summary>
        public List<ChoiceView> Choices { get; set; }
        public int DLevelId { get; set; }
        public string DLevelName { get; set; }
        public int? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int Weight { get; set; }
        public bool Canceled { get; set; }

        public int FontLevel { get; set; }
    }
    /// <summary>
    /// Inherits every AnswerView field and adds display flags and scores. QScore and Score are
    /// nullable decimals, so a missing score stays distinct from a score of zero.
    /// </summary>
    public class AnswerPreview : AnswerView
    {
        public bool ShowChoices { get; set; }
        public bool ShowAnswers { get; set; }
        public string TitleName { get; set; }
        public decimal? QScore { get; set; }
        public decimal? Score { get; set; }

        public List<ChoicePreview> PreviewChoices { get; set; }
        public string QAnswer { get; set; }
        public string QAnswerLabels { get; set; }
        public bool ResultQuestions { get; set; }
        public bool ViewCategory { get; set; }
        public bool ViewDLevel { get; set; }
        public bool ViewScore { get; set; }

    }
    /// <summary>
    /// Unlike AnswerView, the choices here are five fixed string properties rather than a list, so
    /// at most five choice texts can be carried.
    /// </summary>
    public class SessionAnswer
    {

        public int QuestionId { get; set; }
        public int ExamId { get; set; }
        public int QNo { get; set; }
        public int AnswersFSize { get; set; }
        public int AnswerIndex { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public int DLevelId { get; set; }
        public string DLevelName { get; set; }
        public int? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int Weight { get; set; }

        //Choices..
        public string Answer1 { get; set; }
        public string Answer2 { get; set; }
        public string Answer3 { get; set; }
        public string Answer4 { get; set; }
        public string Answer5 { get; set; }


        /// <summary>
        /// These three ids are nullable, so an unanswered or unscored question can be told apart
        /// from a stored value of 0.
        /// </summary>
        public int? AnswerId { get; set; }
        public int? AnswerRightId { get; set; }
        public int? Answer { get; set; }
        public bool AnswerRight { get; set; }
        /// <summary>
        /// Maps AnswerRightId to the numbered choice text with the same number, so a value of 3
        /// returns Answer3. A null id, or any value outside 1 to 5 such as 0 or 6, falls through to
        /// an empty string. A matching slot that was never set returns null rather than an empty
        /// string.
        /// </summary>
        public string AnswerRightText
        {
            get
            {
                if (AnswerRightId != null)
                    switch (AnswerRightId.Value)
                    {
                        case 1:
                            return Answer1;
                        case 2:
                            return Answer2;
                        case 3:
                            return Answer3;
                        case 4:
                            return Answer4;
                        case 5:
                            return Answer5;
                    }
                return "";
            }
        }
        public DateTime? AnswerDate { get; set; }
        public string AnswerText { get; set; }
        public bool Canceled { get; set; }
    }
}
