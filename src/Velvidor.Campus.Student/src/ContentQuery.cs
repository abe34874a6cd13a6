/*
 * Tracks a student's work on course content. ContentEnroll finds or creates the ContentEnrollment
 * for an item, and ContentDetails projects that enrollment into the player's view model.
 * ContentAttempt records each opening, and ContentSessionAttempt finds or opens a playback session
 * per key. Every lookup is scoped by UserId as well as the id. ContentDetails and ContentAttempt
 * skip content that is deleted or whose Publish is not 1. ContentAttempt takes a ContentDetails
 * value whose Progress flag decides auto-completion.
 */
using System;
using System.Linq;
using Velvidor.Campus.Student.ViewModels;
using Velvidor.Data;

namespace Velvidor.Campus.Student
{
    /// <summary>
    /// Eğitim Sorguları
    /// </summary>
    public static partial class ContentQuery
    {

        public static int? ContentEnroll(this TDb Db, int ContentId, int UserId, int ceid)
        {

            var enroll = Db.ContentEnroll.Where(v => v.ContentId == ContentId && v.CEnrollmentId == ceid && v.UserId == UserId).FirstOrDefault();
            if (enroll != null)
            {
                // A new enrollment starts with zeroed play and score counters, first and last
                // attempt times set to now, and Status 1. Its id is read back after SaveChanges.
                if (!enroll.EnrollmentId.HasValue)
                {
                    var enrollment = new ContentEnrollment
                    {
                        CourseId = enroll.CourseId,
                        GroupId = enroll.GroupId,
                        UserId = UserId,
                        ContentId = ContentId,
                        CEId = ceid,
                        AttFirst = DateTime.Now,
                        AttLast = DateTime.Now,
                        AttCount = 0,
                        PlayTime = 0,
                        PlayTotal = 0,
                        PlayLast = 0,
                        PlayData = null,
                        Score = 0,
                        ScoreData = null,
                        ScorePercent = 0,
                        Status = 1,
                    };
                    Db.ContentEnrollment.Add(enrollment);
                    Db.SaveChanges();
                    return enrollment.EnrollmentId;
                }
                else
                {
                    return enroll.EnrollmentId;
                }

            }
            // Null when the lookup has no row for this content, course enrollment and user.
            return null;
        }

        /// <summary>
        /// İçerik detayları
        /// </summary>        
        public static ContentDetails ContentDetails(this TDb Db, int EnrollmentId, int UserId)
        {
            // Null when the enrollment is missing, belongs to another user, or its content is
            // deleted or unpublished. TermWeek is the term week's WeekEnd only for a weekly term
            // with a week set, otherwise 0. Height is fixed at 540.
            var enroll = Db.ContentEnrollment.Where(e => e.EnrollmentId == EnrollmentId && e.UserId == UserId && !e.Content.Deleted && e.Content.Publish == 1).Select(e =>
            new ContentDetails()
            {
                CEId = e.CEId,
                CourseId = e.CourseId,
                CourseName = e.Course.Name,
                CModeId = e.Course.CModeId,
                GroupId = e.GroupId,
                GroupName = e.Group.Name,
                ContentId = e.Content.ContentId,
                TypeGroup = e.Content.Type.TypeGroup,
                TypeId = e.Content.TypeId,
                ContentName = e.Content.Name,
                Url = e.Content.Url,
                EnrollmentId = e.EnrollmentId,
                PlayTime = e.PlayTime,
                PlayTotal = e.PlayTotal,
                PlayLast = e.PlayLast,
                PlayData = e.PlayData,
                Duration = e.Content.Duration,
                Height = 540,
                Status = e.Status,
                TermWeekly = e.CE.Group.Term.Weekly.Value,
                TermWeek = e.CE.Group.Term.Weekly.Value && e.CE.Group.Term.Week != null ? e.CE.Group.Term.Week.WeekEnd : 0,
                AttCount = e.AttCount,
                OpenFormat = e.Content.OpenFormat,
                Progress = e.Content.Type.Progress
            }).FirstOrDefault();
            return enroll;
        }

        /// <summary>
        /// Giriş işlemi
        /// </summary>
        public static ContentEnrollment ContentAttempt(this TDb Db, int EnrollmentId, int UserId, ContentDetails details)
        {
            var enroll = Db.ContentEnrollment.FirstOrDefault(t => t.EnrollmentId == EnrollmentId && t.UserId == UserId && !t.Content.Deleted && t.Content.Publish == 1);
            if (enroll != null)
            {

                enroll.AttLast = DateTime.Now;
                enroll.AttCount = enroll.AttCount + 1;
                // Status 2 is treated as completed, so a completed enrollment keeps its score. The
                // details argument is only read when the status is not 2.
                if (enroll.Status != 2 && !details.Progress)
                {
                    //Eğer bu eğitimde ilerleme yoksa enroll edildiği anda bitmiş olarak işaretle: 
                    enroll.Score = 100;
                    enroll.ScoreData = "Enroll";
                    enroll.ScorePercent = 100;
                    enroll.Status = 2;


                }
                Db.SaveChanges();

            }
            // Returns the saved entity. Returns null when no matching published enrollment exists,
            // and nothing is written then.
            return enroll;
        }

        public static ContentSession ContentSessionAttempt(this TDb Db, int ContentId, int EnrollmentId, int UserId, string SessionKey)
        {

            // The session key identifies a session within one enrollment and user. ContentId is
            // only stored when a session is created and is not part of the match.
            var session = Db.ContentSession.FirstOrDefault(t => t.EnrollmentId == EnrollmentId && t.UserId == UserId && t.SessionKey == SessionKey);
            if (session == null)
            {
                // A new session opens with zeroed play counters and an end date one minute after
                // now. An existing session is returned as is, with its dates unchanged.
                session = new ContentSession
                {
                    SessionId = Guid.NewGuid(),
                    SessionKey = SessionKey,
                    PlayTime = 0,
                    PlayTotal = 0,
                    PlayLast = 0,
                    PlayData = null,
                    EndDate = DateTime.Now.AddMinutes(1),
                    StartDate = DateTime.Now,
                    ContentId = ContentId,
                    UserId = UserId,
                    EnrollmentId = EnrollmentId,
                };
                Db.ContentSession.Add(session);
                Db.SaveChanges();
            }
            return session;

        }
    }
}
