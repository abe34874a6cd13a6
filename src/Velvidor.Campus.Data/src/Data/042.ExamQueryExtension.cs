/*
 * Builds exam sessions and their question rows, records assignment and excuse decisions on exam
 * enrollments, filters exams by the caller's role, and wraps stored procedures in the Exam schema.
 * The session methods follow one recipe. A session row is saved first so its generated key exists,
 * and the enrollment is pointed at it. Then one QuestionAnswer row is added per chosen question,
 * taken either by a weighted random draw or from the full question list. The assign and excuse
 * methods find an enrollment either by explicit id or by exam, user and course enrollment, and
 * create one when none exists. The query helpers return IQueryable so callers can add filters
 * before execution.
 */
using Microsoft.EntityFrameworkCore;
using MongoDB.Driver;
using System.Linq.Expressions;

namespace Velvidor.Data;

using static Velvidor.TParameterExtensions;

/// <summary>
/// Each method acts on the TDb context or query passed in, so any SaveChanges here also writes
/// whatever else the caller had already changed in that context.
/// </summary>
public static class ExamQuery
{

    #region Session

    /// <summary>
    /// Creates the answer rows for an existing session described by a batch result row. It uses
    /// questions and weights the caller has already loaded, so nothing is queried here and only
    /// inserts happen. Any exception, including one from a null session.DateStart, is caught and
    /// reported through result.SetError instead of being thrown.
    /// </summary>
    public static async Task<Velvidor.TResult> ExamSessionQuestions(this TDb Db, ExamSessionsBatchResult session, List<EQuestion> questions, List<ExamWeight> weights)
    {
        var result = new Velvidor.TResult();
        try
        {
            var q = new List<int>();
            // The weighted draw runs only when shuffling is on and the exam asks for fewer
            // questions than are available. For example, QuestionsCount 10 with 25 questions draws
            // by weight, while 25 of 25, or shuffling off, takes every question.
            if (session.QuestionsShuffle && session.QuestionsCount < questions.Count)
            {
                List<QuestionAnswer> answers = new();
                // Each weight asks for QuestionsCount questions from one category (TitleId) and
                // one difficulty (DLevelId); weights asking for 2 and 3 give up to five answers.
                foreach (var w in weights)
                {
                    var r = new Random();
                    for (var i = 1; i <= w.QuestionsCount; i++)
                    {
                        // The pool leaves out questions already in answers, so no question is
                        // drawn twice, even when two weights cover the same questions. When the
                        // draw returns null the slot is skipped, so the total can fall short of
                        // the requested counts.
                        var qus = CollectionsShuffleExtensions.Random(questions.Where(t => t.Question.TitleId == w.CategoryId && t.Question.DLevelId == w.DLevelId && answers.Any(a => a.QuestionId == t.QuestionId) == false), r);
                        if (qus is not null)
                        {
                            var newanswer = new QuestionAnswer
                            {
                                CompanyId = qus.CompanyId,
                                CourseId = qus.CourseId,
                                ExamId = session.ExamId,
                                QuestionId = qus.QuestionId,
                                EQuesionId = qus.EQuesionId,
                                UserId = session.UserId,
                                EnrollmentId = session.EnrollmentId,
                                SessionId = session.SessionId,
                                CUId = session.UserId,
                                CDate = session.DateStart.Value,
                                AnswerIP = "",
                                AnswerIndex = i,
                                Score = qus.Score,
                                Scored = false
                            };
                            answers.Add(newanswer);
                        }
                    }
                }
                // The per-weight index i set above is discarded here. After mixing, indexes are
                // renumbered 1..n, so questions from different weights interleave instead of
                // staying grouped by weight.
                answers.Shuffle();
                var j = 1;
                foreach (var a in answers)
                {
                    a.AnswerIndex = j;
                    Db.QuestionAnswer.Add(a);
                    q.Add(a.QuestionId);
                    j++;
                }
                // A single save inserts every answer gathered on the weighted path.
                Db.SaveChanges();
            }
            else
            {
                var i = 1;
                // ViewQuestionsMix only changes the order; every question still gets a row,
                // numbered 1..n in the resulting order.
                if (session.ViewQuestionsMix)
                {
                    questions.Shuffle();
                }
                foreach (var eq in questions)
                {
                    var qa = new QuestionAnswer
                    {
                        CompanyId = eq.CompanyId,
                        CourseId = eq.CourseId,
                        ExamId = session.ExamId,
                        QuestionId = eq.QuestionId,
                        EQuesionId = eq.EQuesionId,
                        UserId = session.UserId,
                        EnrollmentId = session.EnrollmentId,
                        SessionId = session.SessionId,
                        CUId = session.UserId,
                        CDate = session.DateStart.Value,
                        AnswerIP = "",
                        AnswerIndex = i,
                        Score = eq.Score,
                        Scored = false
                    };
                    Db.QuestionAnswer.Add(qa);
                    q.Add(eq.QuestionId);
                    i += 1;
                }
                await Db.SaveChangesAsync();
            }
            // Success is reported even when no answer rows were created, for example with an empty
            // weight list or an empty question list.
            result.OnSuccess("ok");
        }
        catch (Exception e)
        {
            result.SetError(e);
        }
        return result;
    }

    /// <summary>
    /// Creates sessions and answer rows for up to 500 enrollments of exam id whose course
    /// enrollment is not canceled and that have no non-deleted session, and returns how many it
    /// handled. Enrollments that got a session no longer match the next call, so repeating the call
    /// until it returns fewer than 500 covers every matching enrollment.
    /// </summary>
    public static int ExamSessionsBatch(this TDb Db, int id)
    {
        var res = Db.ExamEnrollment.Include(i => i.Exam).Include(i => i.ExamSession).Where(t => t.ExamId == id && t.CE.Canceled == false && !t.ExamSession.Any(ea => !ea.Deleted)).Take(500).ToList();
        foreach (var enroll in res)
        {
            // The session window starts at the exam start and lasts Duration minutes. A null
            // DateStart or Duration throws here, and since this method has no catch, the exception
            // reaches the caller.
            ExamSession newsession = new()
            {
                ExamId = enroll.ExamId,
                UserId = enroll.UserId,
                CEId = enroll.CEId,
                EnrollmentId = enroll.EnrollmentId,
                StartDate = enroll.Exam.DateStart.Value,
                SDuration = enroll.Exam.Duration.Value,
                SEndDate = enroll.Exam.DateStart.Value.AddMinutes(enroll.Exam.Duration.Value),
            };
            // With DateLimit 2 and DateEndLimit set, the end is clamped to the exam's DateEnd. A
            // start at 09:00 with 90 minutes gives 10:30, but a DateEnd of 10:00 makes SEndDate
            // 10:00.
            if (enroll.Exam.DateLimit == 2 && enroll.Exam.DateEnd is not null && enroll.Exam.DateEndLimit)
            {
                newsession.AbsoluteEnd = enroll.Exam.DateEnd;
                if (newsession.SEndDate > newsession.AbsoluteEnd)
                    newsession.SEndDate = newsession.AbsoluteEnd.Value;
            }
            // A new session starts with its counters, status and score at zero, and QCount is
            // copied from the exam's QuestionsCount.
            newsession.QCount = enroll.Exam.QuestionsCount;
            newsession.RCount = 0;
            newsession.WCount = 0;
            newsession.CCount = 0;
            newsession.Status = 0;
            newsession.Score = 0;
            Db.ExamSession.Add(newsession);
            // This save gives the session its generated SessionId, which the enrollment and every
            // answer row below reference; before the save that key is not yet known.
            Db.SaveChanges();
            enroll.SessionId = newsession.SessionId;
            enroll.Status = 0;
            // Each session creation counts as one attempt. AttFirst is set only on the first
            // attempt, while AttLast moves to the exam start every time.
            enroll.AttCount += 1;
            if (enroll.AttFirst == null)
                enroll.AttFirst = enroll.Exam.DateStart;
            enroll.AttLast = enroll.Exam.DateStart;
            Db.SaveChanges();

            // A question is eligible only if its exam link is neither deleted nor canceled and the
            // question itself is not deleted. This query runs once per enrollment.
            var questions = Db.EQuestion.Include(i => i.Question).Where(t => t.ExamId == enroll.ExamId && t.Deleted == false && t.Question.Deleted == false && t.Canceled == false).ToList();
            List<int> qids = new();
            if (enroll.Exam.QuestionsShuffle && enroll.Exam.QuestionsCount < questions.Count)
            {
                // The weights are loaded per enrollment; the selection below follows the same
                // steps as ExamSessionQuestions.
                var weights = Db.ExamWeight.Where(t => t.ExamId == enroll.ExamId).ToList();
                List<QuestionAnswer> answers = new();
                foreach (var w in weights)
                {
                    var r = new Random();
                    for (var i = 1; i <= w.QuestionsCount; i++)
                    {
                        // As in ExamSessionQuestions, questions already in answers are excluded,
                        // and a null draw leaves its slot empty.
                        var q = CollectionsShuffleExtensions.Random(questions.Where(t => t.Question.TitleId == w.CategoryId && t.Question.DLevelId == w.DLevelId && answers.Any(a => a.QuestionId == t.QuestionId) == false), r);
                        if (q is not null)
                        {
                            var newanswer = new QuestionAnswer
                            {
                                CompanyId = q.CompanyId,
                                CourseId = q.CourseId,
                                ExamId = enroll.ExamId,
                                QuestionId = q.QuestionId,
                                EQuesionId = q.EQuesionId,
                                UserId = enroll.UserId,
                                EnrollmentId = newsession.EnrollmentId,
                                SessionId = newsession.SessionId,
                                CUId = enroll.UserId,
                                CDate = enroll.Exam.DateStart.Value,
                                AnswerIP = "",
                                AnswerIndex = i,
                                Score = q.Score,
                                Scored = false
                            };
                            answers.Add(newanswer);
                        }
                    }
                }
                answers.Shuffle();
                var j = 1;
                foreach (var a in answers)
                {
                    a.AnswerIndex = j;
                    Db.QuestionAnswer.Add(a);
                    // Each answer is saved on its own, so if a failure happens midway, the earlier
                    // rows and the session stay stored.
                    Db.SaveChanges();
                    qids.Add(a.QuestionId);
                    j++;
                }
            }
            else
            {
                var i = 1;
                if (enroll.Exam.ViewQuestionsMix)
                {
                    questions.Shuffle();
                }
                foreach (var eq in questions)
                {
                    var qa = new QuestionAnswer
                    {
                        CompanyId = eq.CompanyId,
                        CourseId = eq.CourseId,
                        ExamId = enroll.ExamId,
                        QuestionId = eq.QuestionId,
                        EQuesionId = eq.EQuesionId,
                        UserId = enroll.UserId,
                        EnrollmentId = newsession.EnrollmentId,
                        SessionId = newsession.SessionId,
                        CUId = enroll.UserId,
                        CDate = enroll.Exam.DateStart.Value,
                        AnswerIP = "",
                        AnswerIndex = i,
                        Score = eq.Score,
                        Scored = false
                    };
                    Db.QuestionAnswer.Add(qa);
                    Db.SaveChanges();
                    qids.Add(eq.QuestionId);
                    i += 1;
                }
            }
            Db.SaveChanges();
        }
        // The number of enrollments processed in this call, at most 500.
        return res.Count;
    }

    /// <summary>
    /// Runs the same steps as ExamSessionsBatch for one enrollment, which must arrive with its Exam
    /// loaded because its dates, duration and flags are read directly. Errors are caught and
    /// returned in the result rather than thrown. Because the method saves after each step, an
    /// error after the first save leaves the session and any rows saved before it in the database.
    /// </summary>
    public static async Task<Velvidor.TResult> ExamSessionCreate(this TDb Db, ExamEnrollment enroll)
    {
        var result = new Velvidor.TResult();
        try
        {
            var newsession = new ExamSession
            {
                ExamId = enroll.ExamId,
                UserId = enroll.UserId,
                CEId = enroll.CEId,
                EnrollmentId = enroll.EnrollmentId,
                StartDate = enroll.Exam.DateStart.Value,
                SDuration = enroll.Exam.Duration.Value,
                SEndDate = enroll.Exam.DateStart.Value.AddMinutes(enroll.Exam.Duration.Value),
            };
            if (enroll.Exam.DateLimit == 2 && enroll.Exam.DateEnd is not null && enroll.Exam.DateEndLimit)
            {
                newsession.AbsoluteEnd = enroll.Exam.DateEnd;
                if (newsession.SEndDate > newsession.AbsoluteEnd)
                    newsession.SEndDate = newsession.AbsoluteEnd.Value;
            }
            newsession.QCount = enroll.Exam.QuestionsCount;
            newsession.RCount = 0;
            newsession.WCount = 0;
            newsession.CCount = 0;
            newsession.Status = 0;
            newsession.Score = 0;
            Db.ExamSession.Add(newsession);
            await Db.SaveChangesAsync();
            enroll.SessionId = newsession.SessionId;
            enroll.Status = 0;
            enroll.AttCount += 1;
            if (enroll.AttFirst == null)
                enroll.AttFirst = enroll.Exam.DateStart;
            enroll.AttLast = enroll.Exam.DateStart;
            await Db.SaveChangesAsync();

            // The eligible questions are loaded synchronously even though the saves around them
            // are awaited.
            var questions = Db.EQuestion.Include(i => i.Question).Where(t => t.ExamId == enroll.ExamId && t.Deleted == false && t.Question.Deleted == false && t.Canceled == false).ToList();
            List<int> qids = new();
            if (enroll.Exam.QuestionsShuffle && enroll.Exam.QuestionsCount < questions.Count)
            {
                var weights = Db.ExamWeight.Where(t => t.ExamId == enroll.ExamId).ToList();
                List<QuestionAnswer> answers = new();
                foreach (var w in weights)
                {
                    var r = new Random();
                    for (var i = 1; i <= w.QuestionsCount; i++)
                    {
                        var q = CollectionsShuffleExtensions.Random(questions.Where(t => t.Question.TitleId == w.CategoryId && t.Question.DLevelId == w.DLevelId && answers.Any(a => a.QuestionId == t.QuestionId) == false), r);
                        if (q is not null)
                        {
                            var newanswer = new QuestionAnswer
                            {
                                CompanyId = q.CompanyId,
                                CourseId = q.CourseId,
                                ExamId = enroll.ExamId,
                                QuestionId = q.QuestionId,
                                EQuesionId = q.EQuesionId,
                                UserId = enroll.UserId,
                                EnrollmentId = newsession.EnrollmentId,
                                SessionId = newsession.SessionId,
                                CUId = enroll.UserId,
                                CDate = enroll.Exam.DateStart.Value,
                                AnswerIP = "",
                                AnswerIndex = i,
                                Score = q.Score,
                                Scored = false
                            };
                            answers.Add(newanswer);
                        }
                    }
                }
                answers.Shuffle();
                var j = 1;
                foreach (var a in answers)
                {
                    a.AnswerIndex = j;
                    Db.QuestionAnswer.Add(a);
                    // Each answer is awaited and saved separately, in the final shuffled order.
                    await Db.SaveChangesAsync();
                    qids.Add(a.QuestionId);
                    j++;
                }
            }
            else
            {
                var i = 1;
                if (enroll.Exam.ViewQuestionsMix)
                {
                    questions.Shuffle();
                }
                foreach (var eq in questions)
                {
                    var qa = new QuestionAnswer
                    {
                        CompanyId = eq.CompanyId,
                        CourseId = eq.CourseId,
                        ExamId = enroll.ExamId,
                        QuestionId = eq.QuestionId,
                        EQuesionId = eq.EQuesionId,
                        UserId = enroll.UserId,
                        EnrollmentId = newsession.EnrollmentId,
                        SessionId = newsession.SessionId,
                        CUId = enroll.UserId,
                        CDate = enroll.Exam.DateStart.Value,
                        AnswerIP = "",
                        AnswerIndex = i,
                        Score = eq.Score,
                        Scored = false
                    };
                    Db.QuestionAnswer.Add(qa);
                    await Db.SaveChangesAsync();
                    qids.Add(eq.QuestionId);
                    i += 1;
                }
            }

            await Db.SaveChangesAsync();
            result.OnSuccess("ok");
        }
        catch (Exception e)
        {
            result.SetError(e);
        }
        return result;
    }

    #endregion

    #region Assign

    /// <summary>
    /// Marks an exam enrollment as assigned by AssignerId and returns its id, creating the
    /// enrollment when none matches. With a positive EnrollmentId, that row is used directly;
    /// otherwise the enrollment is found by exam, user and course enrollment id (ceid). It returns
    /// null only on the second path, when ExamId matches no exam.
    /// </summary>
    public static int? ExamAssign(this TDb Db, int ExamId, int GroupId, int UserId, int ceid, int? EnrollmentId, int AssignerId, string AssignerName)
    {
        if (EnrollmentId.HasValue == true && EnrollmentId > 0)
        {
            var enrl = Db.ExamEnrollment.FirstOrDefault(t => t.EnrollmentId == EnrollmentId.Value);
            if (enrl != null)
            {
                enrl.Assigned = true;
                enrl.AssignedDate = DateTime.Now;
                enrl.AssignerUId = AssignerId;
                enrl.AssignerUName = AssignerName;
                Db.SaveChanges();
            }
            else
            {
                // When no enrollment has that id, a new one is built from the arguments. Its
                // CourseId is 0 if ExamId matches no exam, because FirstOrDefault on an int
                // projection returns the default.
                var newenrl = new ExamEnrollment
                {
                    CourseId = Db.Exam.Where(e => e.ExamId == ExamId).Select(e => e.CourseId).FirstOrDefault(),
                    GroupId = GroupId,
                    UserId = UserId,
                    ExamId = ExamId,
                    CEId = ceid,
                    Assigned = true,
                    AssignedDate = DateTime.Now,
                    AssignerUId = AssignerId,
                    AssignerUName = AssignerName,
                    ExcuseRequest = false,
                    ExcuseAccepted = false
                };
                Db.ExamEnrollment.Add(newenrl);
                Db.SaveChanges();
                // The save fills in the generated EnrollmentId that is returned here.
                return newenrl.EnrollmentId;
            }
            return enrl.EnrollmentId;
        }
        else
        {
            // One query fetches both the user's exam enrollment for this ceid and the course
            // enrollment whose id equals ceid, so both checks cost a single round trip.
            var exm = Db.Exam.Where(co => co.ExamId == ExamId).Select(t => new
            {
                Enrollment = t.ExamEnrollment.Where(ce => ce.UserId == UserId && ce.CEId == ceid).FirstOrDefault(),
                CEnrollment = t.Course.Enrollment.Where(ce => ce.UserId == UserId && ce.EnrollmentId == ceid).FirstOrDefault(),
                ExamId = t.ExamId,
                t.GroupId,
                t.CourseId,
            }).FirstOrDefault();
            if (exm is not null)
            {
                // An enrollment with EnrollmentId 0 is treated the same as having no enrollment.
                if (exm.Enrollment == null || exm.Enrollment.EnrollmentId == 0)
                {
                    // On this path GroupId comes from the matched course enrollment, not from the
                    // GroupId argument; if no course enrollment matched, reading its GroupId
                    // throws.
                    var newenrl = new ExamEnrollment
                    {
                        CourseId = exm.CourseId,
                        GroupId = exm.CEnrollment.GroupId,
                        UserId = UserId,
                        ExamId = ExamId,
                        CEId = ceid,
                        Assigned = true,
                        AssignedDate = DateTime.Now,
                        AssignerUId = AssignerId,
                        AssignerUName = AssignerName,
                        ExcuseRequest = false,
                        ExcuseAccepted = false
                    };
                    Db.ExamEnrollment.Add(newenrl);
                    Db.SaveChanges();
                    return newenrl.EnrollmentId;
                }
                else
                {
                    exm.Enrollment.Assigned = true;
                    exm.Enrollment.AssignedDate = DateTime.Now;
                    exm.Enrollment.AssignerUId = AssignerId;
                    exm.Enrollment.AssignerUName = AssignerName;
                    Db.SaveChanges();
                    return exm.Enrollment.EnrollmentId;
                }
            }
            return null;
        }

    }

    /// <summary>
    /// Clears every assignment field so the enrollment reads as unassigned; returns false when no
    /// enrollment has that id.
    /// </summary>
    public static bool ExamAssignCancel(this TDb Db, int ExamId, int EnrollmentId)
    {
        var enrl = Db.ExamEnrollment.FirstOrDefault(t => t.EnrollmentId == EnrollmentId);
        if (enrl != null)
        {
            enrl.Assigned = false;
            enrl.AssignedDate = null;
            enrl.AssignerUId = null;
            enrl.AssignerUName = null;
            Db.SaveChanges();
            return true;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Mirrors ExamAssign but records an accepted excuse, with the same two lookup paths and the
    /// same null return. New enrollments created here have Assigned false, while an existing
    /// enrollment keeps its assignment fields.
    /// </summary>
    public static int? ExamExcuseConfirm(this TDb Db, int ExamId, int GroupId, int UserId, int ceid, int? EnrollmentId, int AssignerId, string AssignerName)
    {
        if (EnrollmentId.HasValue == true && EnrollmentId > 0)
        {
            var enrl = Db.ExamEnrollment.FirstOrDefault(t => t.EnrollmentId == EnrollmentId.Value);
            if (enrl != null)
            {
                enrl.ExcuseAccepted = true;
                enrl.ExcuseAcceptedDate = DateTime.Now;
                enrl.ExcuseAccepterUId = AssignerId;
                enrl.ExcuseAccepterUName = AssignerName;
                Db.SaveChanges();
            }
            else
            {

                var newenrl = new ExamEnrollment
                {
                    CourseId = Db.Exam.Where(e => e.ExamId == ExamId).Select(e => e.CourseId).FirstOrDefault(),
                    GroupId = GroupId,
                    UserId = UserId,
                    ExamId = ExamId,
                    CEId = ceid,
                    ExcuseAccepted = true,
                    ExcuseAcceptedDate = DateTime.Now,
                    ExcuseAccepterUId = AssignerId,
                    ExcuseAccepterUName = AssignerName,
                    Assigned = false,
                };
                Db.ExamEnrollment.Add(newenrl);
                Db.SaveChanges();
                return newenrl.EnrollmentId;
            }
            return enrl.EnrollmentId;
        }
        else
        {
            var exm = Db.Exam.Where(co => co.ExamId == ExamId).Select(t => new
            {
                Enrollment = t.ExamEnrollment.Where(ce => ce.UserId == UserId && ce.CEId == ceid).FirstOrDefault(),
                CEnrollment = t.Course.Enrollment.Where(ce => ce.UserId == UserId && ce.EnrollmentId == ceid).FirstOrDefault(),
                ExamId = t.ExamId,
                t.GroupId,
                t.CourseId,
            }).FirstOrDefault();
            if (exm is not null)
            {
                if (exm.Enrollment == null || exm.Enrollment.EnrollmentId == 0)
                {
                    var newenrl = new ExamEnrollment
                    {
                        CourseId = exm.CourseId,
                        GroupId = exm.CEnrollment.GroupId,
                        UserId = UserId,
                        ExamId = ExamId,
                        CEId = ceid,
                        ExcuseAccepted = true,
                        ExcuseAcceptedDate = DateTime.Now,
                        ExcuseAccepterUId = AssignerId,
                        ExcuseAccepterUName = AssignerName,
                        Assigned = false,
                    };
                    Db.ExamEnrollment.Add(newenrl);
                    Db.SaveChanges();
                    return newenrl.EnrollmentId;
                }
                else
                {
                    exm.Enrollment.ExcuseAccepted = true;
                    exm.Enrollment.ExcuseAcceptedDate = DateTime.Now;
                    exm.Enrollment.ExcuseAccepterUId = AssignerId;
                    exm.Enrollment.ExcuseAccepterUName = AssignerName;
                    Db.SaveChanges();
                    return exm.Enrollment.EnrollmentId;
                }
            }
            return null;
        }

    }
    /// <summary>
    /// Reverses ExamExcuseConfirm by clearing every excuse-acceptance field; false means no
    /// enrollment had that id.
    /// </summary>
    public static bool ExamExcuseCancel(this TDb Db, int ExamId, int EnrollmentId)
    {
        var enrl = Db.ExamEnrollment.FirstOrDefault(t => t.EnrollmentId == EnrollmentId);
        if (enrl != null)
        {
            enrl.ExcuseAccepted = false;
            enrl.ExcuseAcceptedDate = null;
            enrl.ExcuseAccepterUId = null;
            enrl.ExcuseAccepterUName = null;
            Db.SaveChanges();
            return true;
        }
        return false;
    }


    #region Find

    /// <summary>
    /// Returns a query that has not run yet. It yields nothing when the exam is missing, deleted,
    /// or outside what UserFilter lets this user see.
    /// </summary>
    public static IQueryable<Exam> ExamFind(this TDb Db, Velvidor.IUserFilter filter, int id)
    {
        var query = Db.Exam.UserFilter(filter).Where(t => t.ExamId == id);
        return query;
    }
    /// <summary>
    /// Limits exams to the filter's company and to rows whose Deleted equals the deleted flag, so
    /// passing true lists only deleted exams; it then narrows by role. On the paths that read
    /// filter.UserId, it must have a value, or evaluating .Value fails.
    /// </summary>
    public static IQueryable<Exam> UserFilter(this IQueryable<Exam> query, Velvidor.IUserFilter filter, bool deleted = false)
    {
        query = query.Where(d => d.Course.CompanyId == filter.CompanyId && d.Deleted == deleted);
        // Roles up to 2, and role 5, see exams of the units they manage, or every company exam
        // when UnitsAll is set.
        if (filter.RoleId <= 2 || filter.RoleId == 5)
        {
            if (!filter.UnitsAll)
                query = query.Where(v => v.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
        }
        else
        {
            // Role 3 sees exams linked to a group it teaches, plus every exam of a course where it
            // is coordinator of any group.
            if (filter.RoleId == 3)
            {
                query = query.Where(v =>
                    v.ExamGroup.Any(vg => vg.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value))
                    || v.Course.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value && gt.Coordinator))
                );
            }
            else
            {
                // Any other role sees exams linked to a group in which it has a non-canceled
                // enrollment and whose group Status is 2.
                query = query.Where(v =>
                    v.ExamGroup.Any(vg => vg.Group.Enrollment.Any(e => e.Group.Status == 2 && e.UserId == filter.UserId.Value && e.Canceled == false))
                );
            }
        }
        return query;
    }

    #endregion

    /// <summary>
    /// This and the following wrappers pass their arguments as {0}-style parameters through
    /// ExecuteSqlRaw and return its integer result, the row count the server reports for the
    /// procedure.
    /// </summary>
    public static int ExamSessionChanged(this TDb Db, int ExamId, int EnrollmentId)
    {
        string sql = "EXEC [Exam].[ExamSessionChanged] {0},{1}";
        return Db.Database.ExecuteSqlRaw(sql, ExamId, EnrollmentId);
    }

    public static int ExamEnrollmentsBatch(this TDb Db, int ExamId)
    {
        string sql = "EXEC [Exam].[ExamEnrollmentsBatch] {0}";
        return Db.Database.ExecuteSqlRaw(sql, ExamId);
    }

    /// <summary>
    /// Unlike the other wrappers, the two integers are written into the command text instead of
    /// being sent as parameters. The rows come back as ExamSessionsBatchResult, the same type
    /// ExamSessionQuestions takes as its session argument.
    /// </summary>
    public static List<ExamSessionsBatchResult> ExamSessionsBatch2(this TDb Db, int ExamId, int Top)
    {
        string sql =
            $"EXEC [Exam].[ExamSessionsBatch] {ExamId},{Top}";
        return Db.SqlQuery<ExamSessionsBatchResult>(sql);
    }

    public static int ExamEnrollmentsClear(this TDb Db, int ExamId)
    {
        string sql = "EXEC [Exam].[ExamEnrollmentsClear] {0}";
        return Db.Database.ExecuteSqlRaw(sql, ExamId);
    }

    /// <summary>
    /// Takes the exam, enrollment and session ids in that order; ExamSessionScoreArchive below
    /// takes the same three arguments for its own procedure.
    /// </summary>
    public static int ExamSessionScore(this TDb Db, int ExamId, int EnrollmentId, int SessionId)
    {
        string sql = "EXEC [Exam].[ExamSessionScore] {0},{1},{2}";
        return Db.Database.ExecuteSqlRaw(sql, ExamId, EnrollmentId, SessionId);
    }


    public static int ExamSessionScoreArchive(this TDb Db, int ExamId, int EnrollmentId, int SessionId)
    {
        string sql = "EXEC [Exam].[ExamSessionScoreArchive] {0},{1},{2}";
        return Db.Database.ExecuteSqlRaw(sql, ExamId, EnrollmentId, SessionId);
    }

    /// <summary>
    /// Calls the ExamClearSessions procedure, whose name differs from the method's; the delete flag
    /// is sent to it as a bit parameter.
    /// </summary>
    public static int ExamSessionsClear(this TDb Db, int ExamId, bool delete)
    {
        string sql = "EXEC [Exam].[ExamClearSessions] {0},{1}";
        return Db.Database.ExecuteSqlRaw(sql, ExamId, delete);
    }

    #region EQuestion

    /// <summary>
    /// Matches on QuestionId, the shared question, not on the exam link's own EQuesionId, so one
    /// call can return a row for each exam in the company that uses the question.
    /// </summary>
    public static IQueryable<EQuestion> EQuestionFind(this TDb Db, Velvidor.IUserFilter filter, int id)
    {
        var qu = Db.EQuestion.Where(eq => eq.QuestionId == id && eq.Exam.Course.CompanyId == filter.CompanyId);
        return qu;
    }

    /// <summary>
    /// Company scope comes from the question's own course rather than from any exam that uses it.
    /// </summary>
    public static IQueryable<Question> QuestionFind(this TDb Db, Velvidor.IUserFilter filter, int id)
    {
        var qu = Db.Question.Where(eq => eq.QuestionId == id && eq.Course.CompanyId == filter.CompanyId);
        return qu;
    }
    #endregion
}
