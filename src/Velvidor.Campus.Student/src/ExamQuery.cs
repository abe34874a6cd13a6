/*
 * Handles the exam side of a course enrollment. ExamEnroll finds or creates the ExamEnrollment for
 * an exam. ExamSessionAdd starts an attempt: it creates an ExamSession, updates the enrollment and
 * adds one QuestionAnswer row per question served. ExamSessionEnd passes closing and scoring to a
 * database stored procedure. ExamSessionAdd works from an enrollment id such as the one ExamEnroll
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Velvidor.Campus.Student.Models;
using Velvidor.Campus.Tools;
using Velvidor.Data;

namespace Velvidor.Campus.Student
{
    public static partial class ExamQuery
    {
      
        public static int? ExamEnroll(this TDb Db, int ExamId, int UserId, int ceid)
        {

            var enroll = Db.ExamEnroll.Where(v => v.ExamId == ExamId && v.CEnrollmentId == ceid && v.UserId == UserId).FirstOrDefault();
            if (enroll != null)
            {
                if (!enroll.EnrollmentId.HasValue)
                {
                    // A new exam enrollment starts unassigned, with Status 0 and no excuse state.
                    // Its id is read after SaveChanges to get the generated key.
                    if (!enroll.EnrollmentId.HasValue)
                    {

                        var enrollment = new ExamEnrollment
                        {
                            CourseId = enroll.CourseId,
                            GroupId = enroll.GroupId,
                            UserId = UserId,
                            ExamId = ExamId,
                            CEId = ceid,
                            Assigned = false,
                            ExcuseRequest = false,
                            ExcuseAccepted = false,
                            Status = 0
                        };
                        Db.ExamEnrollment.Add(enrollment);
                        Db.SaveChanges();
                        return enrollment.EnrollmentId;
                    }
                }
                else
                {
                    return enroll.EnrollmentId;
                }

            }
            // Null when there is no lookup row for this exam, course enrollment and user.
            return null;
        }

        /// <summary>
        /// Bir sınav başlarken SınavOturumu Oluşturulmalı. 
        /// </summary>        
        public static ExamSession ExamSessionAdd(this TDb Db, int CompanyId, int UserId, int EnrollmentId, string IP)
        {

            // The enrollment is matched by id alone and loads its Exam, whose settings drive
            // timing and question selection. If no enrollment is found, the method returns null
            // and writes nothing.
            var Enroll = Db.ExamEnrollment.Include(i => i.Exam).FirstOrDefault(t => t.EnrollmentId == EnrollmentId);
            if (Enroll != null)
            {
                // The pool leaves out exam links that are deleted or canceled and questions that
                // are themselves deleted.
                var questions = Db.EQuestion.Include(i => i.Question).Where(t => t.ExamId == Enroll.ExamId && !t.Deleted && !t.Question.Deleted && !t.Canceled).ToList();

                ExamSession session = new ExamSession()
                {
                    ExamId = Enroll.ExamId,
                    UserId = UserId,
                    CEId = Enroll.CEId,
                    EnrollmentId = Enroll.EnrollmentId,
                    Status = 1,
                    Score = 0,
                    StartDate = DateTime.Now,
                    QCount = Enroll.Exam.QuestionsCount,
                    SDuration = Enroll.Exam.Duration.Value,
                    RCount = 0,
                    WCount = 0,

                };
                // The scheduled end is the start time plus the exam's Duration in minutes.
                session.SEndDate = session.StartDate.AddMinutes(Enroll.Exam.Duration.Value);

                // When DateLimit is 2 and the exam has a DateEnd with DateEndLimit set, that end
                // becomes AbsoluteEnd and caps SEndDate. For example, a 10:00 start with 60
                // minutes gives 11:00, and a DateEnd of 10:30 moves SEndDate to 10:30.
                if (Enroll.Exam.DateLimit == 2)
                {
                    if (Enroll.Exam.DateEnd.HasValue && Enroll.Exam.DateEndLimit)
                    {
                        session.AbsoluteEnd = Enroll.Exam.DateEnd.Value;
                        if (session.SEndDate > session.AbsoluteEnd.Value)
                        {
                            session.SEndDate = session.AbsoluteEnd.Value;
                        }
                    }
                }


                // Saving the session first gives it its SessionId, which the enrollment and every
                // answer row then reference.
                Db.ExamSession.Add(session);
                Db.SaveChanges();
                Enroll.SessionId = session.SessionId;
                // The enrollment is marked started and its attempt count rises by one. AttFirst is
                // set only on the first attempt, and AttLast on every attempt.
                Enroll.Status = 1;
                Enroll.AttCount = Enroll.AttCount + 1;
                if (!Enroll.AttFirst.HasValue)
                    Enroll.AttFirst = DateTime.Now;
                Enroll.AttLast = DateTime.Now;
                Db.SaveChanges();

                var linkedList = new List<int>();
                // Weighted random selection applies only when shuffling is on and the exam asks
                // for fewer questions than the pool holds. Otherwise every pool question is
                // served.
                if (Enroll.Exam.QuestionsShuffle && (Enroll.Exam.QuestionsCount < questions.Count))
                {
                    var wlist = Db.ExamWeight.Where(t => t.ExamId == Enroll.ExamId).ToList();
                    List<QuestionAnswer> answers = new List<QuestionAnswer>();
                    foreach (var w in wlist)
                    {

                        Random rnd = new Random();
                        // Each ExamWeight row draws up to its QuestionsCount questions that match
                        // its category (TitleId) and difficulty level, never repeating a question
                        // already picked. A null pick is skipped, so the exam can get fewer
                        // questions than the weights ask for.
                        for (int j = 1; j <= w.QuestionsCount; j++)
                        {
                            var qu = questions.Where(t => t.Question.TitleId == w.CategoryId && t.Question.DLevelId == w.DLevelId
                            && !answers.Any(a => a.QuestionId == t.QuestionId))
                                .Random(rnd);
                            if (qu != null)
                            {
                                var answer = new QuestionAnswer
                                {
                                    CompanyId = qu.CompanyId,
                                    CourseId = qu.CourseId,
                                    ExamId = Enroll.ExamId,
                                    QuestionId = qu.QuestionId,
                                    EQuesionId = qu.EQuesionId,
                                    UserId = UserId,
                                    EnrollmentId = session.EnrollmentId,
                                    SessionId = session.SessionId,
                                    CUId = UserId,
                                    CDate = DateTime.Now,
                                    AnswerIP = IP,
                                    AnswerIndex = j,
                                    Score = qu.Score,
                                    Scored = false,
                                };
                                answers.Add(answer);                                
                            }
                        }
                    }
                    // Picks are collected grouped by weight, so they are shuffled and numbered
                    // from 1. With weights of 3 and 2, the five answers get indexes 1 to 5 in
                    // random order.
                    answers.Shuffle();
                    int ind = 1;
                    foreach (var answer in answers)
                    {
                        answer.AnswerIndex = ind;
                        Db.QuestionAnswer.Add(answer);
                        Db.SaveChanges();
                        linkedList.Add(answer.QuestionId);
                        ind++;
                    }
                }
                else
                {
                    int ind = 1;
                    // Pool order is kept unless ViewQuestionsMix is set. AnswerIndex counts from 1
                    // in the order served.
                    if(Enroll.Exam.ViewQuestionsMix)
                        questions.Shuffle();
                    foreach (var qu in questions)
                    {
                        var answer = new QuestionAnswer
                        {
                            CompanyId = qu.CompanyId,
                            CourseId = qu.CourseId,
                            ExamId = Enroll.ExamId,
                            QuestionId = qu.QuestionId,
                            EQuesionId = qu.EQuesionId,
                            UserId = UserId,
                            EnrollmentId = session.EnrollmentId,
                            SessionId = session.SessionId,
                            CUId = UserId,
                            CDate = DateTime.Now,
                            AnswerIP = IP,
                            AnswerIndex = ind,
                            Score = qu.Score,
                            Scored = false,
                        };
                        Db.QuestionAnswer.Add(answer);
                        Db.SaveChanges();
                        linkedList.Add(qu.QuestionId);
                        ind++;
                    }
                }


                Db.SaveChanges();
                return session;
            }

            return null;
        }


        /// <summary>
        /// Bitirme işlemi
        /// </summary>                     
        public static int ExamSessionEnd(this TDb Db, int ExamId, int EnrollmentId, int SessionId, bool endAuto, byte endType, bool score, int status)
        {
            // The seven arguments go to the procedure by position. ExecuteSqlRaw sends the {n}
            // placeholders as parameters, and the result is the affected row count the database
            // reports.
            var sonuc =  Db.Database.ExecuteSqlRaw("EXEC [Exam].[ExamSessionEnd] {0},{1},{2},{3},{4},{5},{6}", ExamId, EnrollmentId, SessionId, endAuto, endType, score, status);
            return sonuc;

        }



    }
}
