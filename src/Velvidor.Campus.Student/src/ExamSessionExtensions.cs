/*
 * Read-side queries over one exam session. Each public method filters by company, user and session
 * id. ExamSessionFind projects the session header, and ExamSessionAnswers builds the answer sheet.
 * AnswerPreviews and AnswerPreviewsArchived project answer rows from the live or the archive table
 * and pass them to Previews. Previews adds the question text, the exam's result switches and the
 * choices. Choices loads every choice for a set of questions in one query, and Choice copies one
 * choice row into a view type.
 */
using Microsoft.EntityFrameworkCore;
using Velvidor.Campus.Student.Models;
using AnswerView = Velvidor.Campus.Student.Models.AnswerView;
using ChoiceView = Velvidor.Campus.Student.Models.ChoiceView;
using Velvidor.Data;

namespace Velvidor.Campus.Student
{
    /// <summary>An exam session of the user and its questions: to answer (AnswerView) or to review (AnswerPreview, live or archived rows).</summary>
    public static class ExamSessionExtensions
    {
        /// <summary>
        /// Returns null when no session matches or when the session is deleted. The company is
        /// checked through the exam's course. User is the name and surname joined by a space.
        /// </summary>
        public static EnrollSession ExamSessionFind(this TDb Db, int CompanyId, int UserId, int SessionId)
            => Db.ExamSession.Where(s => s.SessionId == SessionId && s.UserId == UserId && !s.Deleted && s.Exam.Course.CompanyId == CompanyId)
                .Select(s => new EnrollSession
                {
                    QuestionsProgress = s.Exam.QuestionsProgress, SessionId = s.SessionId, CEId = s.CEId, EnrollmentId = s.EnrollmentId,
                    CourseId = s.Exam.CourseId, GroupId = s.Enrollment.GroupId, ExamId = s.ExamId, UserId = s.UserId,
                    User = s.Enrollment.User.Name + " " + s.Enrollment.User.Surname, StudentNo = s.Enrollment.User.StudentNo,
                    CourseName = s.Exam.Course.Name, GroupName = s.Enrollment.Group.Name, ExamName = s.Exam.Name, Description = s.Exam.Description,
                    StartDate = s.StartDate, EndDate = s.EndDate, ExamDateStart = s.Exam.DateStart, ExamDateEnd = s.Exam.DateEnd,
                    ExamDateEndLimit = s.Exam.DateEndLimit, Duration = s.Exam.Duration, QCount = s.QCount, Score = s.Score, Status = s.Status,
                    SEndDate = s.SEndDate, Enrollment = s.Enrollment
                }).FirstOrDefault();

        /// <summary>The questions of the session in answer order, each with its choices.</summary>
        public static List<AnswerView> ExamSessionAnswers(this TDb Db, int CompanyId, int UserId, int SessionId)
        {
            // Ordering by AnswerIndex in SQL makes list position follow the answer index.
            var list = Db.QuestionAnswer.Where(a => a.SessionId == SessionId && a.UserId == UserId && a.CompanyId == CompanyId)
                .OrderBy(a => a.AnswerIndex)
                .Select(a => new AnswerView
                {
                    Index = a.AnswerIndex, ExamId = a.ExamId, EQuestionId = a.EQuesionId, QuestionId = a.QuestionId, AnswerId = a.AnswerId,
                    ChoiceIds = a.ChoiceIds, AnswerIndex = a.AnswerIndex, AnswerDate = a.AnswerDate, AnswerText = a.AnswerText, IsRight = a.IsRight,
                    QNo = a.Question.QNo, QuestionOrder = a.EQuesion.QuestionOrder, Body = a.Question.Body, QuestionType = a.Question.TypeId,
                    DLevelId = a.Question.DLevelId, CategoryId = a.Question.TitleId, Weight = a.EQuesion.Weight, Canceled = a.Canceled, FontLevel = a.Question.FontLevel
                }).ToList();
            // One query loads the choices of all listed questions instead of one query per
            // question. Matching to each answer happens in memory below.
            var choices = Db.Choices(list.Select(t => t.QuestionId));
            // Each answer gets its question's choices in ChoiceOrder, because Choices sorted them
            // and Where keeps that order. A question with no choices gets an empty list.
            list.ForEach(t => t.Choices = choices.Where(c => c.QuestionId == t.QuestionId).Select(c => Choice<ChoiceView>(c, t)).ToList());
            return list;
        }

        /// <summary>
        /// This query is only composed here. It runs inside Previews, which also fills the question
        /// and exam fields.
        /// </summary>
        public static List<AnswerPreview> AnswerPreviews(this TDb Db, int CompanyId, int UserId, int SessionId)
            => Db.Previews(Db.QuestionAnswer.Where(a => a.SessionId == SessionId && a.UserId == UserId && a.CompanyId == CompanyId)
                .Select(a => new AnswerPreview { ExamId = a.ExamId, EQuestionId = a.EQuesionId, QuestionId = a.QuestionId, AnswerId = a.AnswerId, ChoiceIds = a.ChoiceIds, AnswerIndex = a.AnswerIndex, AnswerDate = a.AnswerDate, AnswerText = a.AnswerText, IsRight = a.IsRight, Canceled = a.Canceled, Score = a.Score }));

        public static List<AnswerPreview> AnswerPreviewsArchived(this TDb Db, int CompanyId, int UserId, int SessionId)
            => Db.Previews(Db.QuestionAnswerArchive.Where(a => a.SessionId == SessionId && a.UserId == UserId && a.CompanyId == CompanyId)
                .Select(a => new AnswerPreview { ExamId = a.ExamId, EQuestionId = a.EQuesionId, QuestionId = a.QuestionId, AnswerId = a.AnswerId, ChoiceIds = a.ChoiceIds, AnswerIndex = a.AnswerIndex, AnswerDate = a.AnswerDate, AnswerText = a.AnswerText, IsRight = a.IsRight, Canceled = a.Canceled, Score = a.Score }));

        /// <summary>Adds the question, its exam's review switches and the choices (marked when selected) to answer rows.</summary>
        private static List<AnswerPreview> Previews(this TDb Db, IQueryable<AnswerPreview> answers)
        {
            // This runs the answer query, with the AnswerIndex ordering done in SQL.
            var list = answers.OrderBy(a => a.AnswerIndex).ToList();
            // The answers' question ids are sent as a Contains filter. The dictionary indexer
            // below expects every answer's question to be present in this set.
            var questions = Db.Question.Where(q => list.Select(a => a.QuestionId).Contains(q.QuestionId)).ToDictionary(q => q.QuestionId);
            // Exam-question rows are optional. GetValueOrDefault below leaves eq null, which gives
            // order 0, weight 0 and a null QScore.
            var equestions = Db.EQuestion.Where(q => list.Select(a => a.EQuestionId).Contains(q.EQuesionId)).ToDictionary(q => q.EQuesionId);
            // The exam is read once, from the first answer's ExamId, and applied to every row.
            // With no answers the loop does not run, so the null exam is never read.
            var exam = list.Count == 0 ? null : Db.Exam.Find(list[0].ExamId);
            var choices = Db.Choices(list.Select(t => t.QuestionId));
            foreach (var a in list)
            {
                var q = questions[a.QuestionId];
                var eq = equestions.GetValueOrDefault(a.EQuestionId);
                a.Index = a.AnswerIndex; a.QNo = q.QNo; a.Body = q.Body; a.QuestionType = q.TypeId; a.DLevelId = q.DLevelId; a.CategoryId = q.TitleId; a.FontLevel = q.FontLevel;
                // Categories (Title) and difficulty levels carry no names of their own: the badges show their numbers.
                a.TitleName = q.TitleId?.ToString(); a.DLevelName = q.DLevelId.ToString();
                a.QuestionOrder = eq?.QuestionOrder ?? 0; a.Weight = eq?.Weight ?? 0; a.QScore = eq?.Score; a.QAnswer = q.Answer; a.QAnswerLabels = q.AnswerLabels;
                // Comparing with == true turns a null switch on the exam into false.
                a.ResultQuestions = exam.ResultQuestions == true; a.ShowAnswers = exam.ResultAnswers == true; a.ShowChoices = exam.ResultChoices;
                a.ViewCategory = exam.ViewCategory; a.ViewDLevel = exam.ViewDLevel; a.ViewScore = exam.ViewScore;
                // ChoiceIds is comma-separated text. For example, " 12, 15," splits into "12" and
                // "15", and a null value gives an empty array, meaning no choice is selected.
                var ids = (a.ChoiceIds ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                // A choice counts as selected when its id, converted to text, equals one of those
                // entries. The match is on text, so "012" would not select choice 12.
                a.PreviewChoices = choices.Where(c => c.QuestionId == a.QuestionId).Select(c => { var p = Choice<ChoicePreview>(c, a); p.IsSelected = ids.Contains(c.ChoiceId.ToString()); return p; }).ToList();
                // Choices holds the same ChoicePreview objects typed as ChoiceView, so code
                // reading either list sees the same selections.
                a.Choices = a.PreviewChoices.Cast<ChoiceView>().ToList();
            }
            return list;
        }

        private static List<QuestionChoice> Choices(this TDb Db, IEnumerable<int> questionIds)
        {
            // Distinct shortens the id list when several answers share a question. Results are
            // ordered by ChoiceOrder for the callers' in-memory filters.
            var ids = questionIds.Distinct().ToList();
            return Db.QuestionChoice.Where(c => ids.Contains(c.QuestionId)).OrderBy(c => c.ChoiceOrder).ToList();
        }

        /// <summary>
        /// Exam id and question type come from the answer, and everything else from the choice row.
        /// T must be ChoiceView or a subtype with a parameterless constructor, such as
        /// ChoicePreview.
        /// </summary>
        private static T Choice<T>(QuestionChoice c, AnswerView a) where T : ChoiceView, new()
            => new T { ExamId = a.ExamId, QuestionId = c.QuestionId, TypeId = a.QuestionType, ChoiceId = c.ChoiceId, ChoiceOrder = c.ChoiceOrder, IsRight = c.IsRight, Label = c.Label, Data = c.Data, DataFileId = c.DataFileId, Map = c.Map, MapFileId = c.MapFileId };
    }
}
