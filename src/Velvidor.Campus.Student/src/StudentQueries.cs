/*
 * Query helpers that build a student's lists of exams, assignments, contents and virtual classes
 * for one course enrollment, plus the detail of one exam or assignment enrollment. Each list joins
 * an enrollment view row to its activity and drops deleted or unpublished items. It then attaches
 * the user's own enrollment record through a correlated subquery; counts and status default to 0
 * when there is no record. Exams are afterwards checked in memory against ExamOptions and the
 * client IP, and virtual classes go through VClassStatus. Every row carries the URL of its enroll
 * page, including the course enrollment id.
 */
using Microsoft.EntityFrameworkCore;
using Velvidor.Campus.Student.Models;
using Velvidor.Data;

namespace Velvidor.Campus.Student
{
    // The student's activity lists of a course enrollment (ceid), read through the SQL views
    // Exam.ExamEnroll, Assign.AssignmentEnroll, Content.ContentEnroll and VClass.VClassEnroll.
    public static partial class ExamQuery
    {
        /// <summary>One exam enrollment of the user, with the exam's settings and the score of its current session.</summary>
        public static ExamDetails ExamDetails(this TDb Db, int CompanyId, int EnrollmentId, int UserId)
        {
            // Filtering by user and company as well as enrollment id means this returns null for
            // another user's or company's enrollment, and for a deleted exam.
            var d = Db.ExamEnrollment.Where(e => e.EnrollmentId == EnrollmentId && e.UserId == UserId && e.Course.CompanyId == CompanyId && !e.Exam.Deleted)
                .Select(e => new ExamDetails
                {
                    SecureIP = e.Exam.SecureIP, SecureIPAllowed = e.Exam.SecureIPAllowed, SecureIPBanned = e.Exam.SecureIPBanned,
                    CourseId = e.CourseId, CourseName = e.Course.Name, GroupId = e.GroupId, GroupName = e.Group.Name,
                    ExamId = e.ExamId, ExamName = e.Exam.Name, CEId = e.CEId, EnrollmentId = e.EnrollmentId, Publish = e.Exam.Publish,
                    Name = e.User.Name, Surname = e.User.Surname, Description = e.Exam.Description, SessionId = e.SessionId, Status = e.Status,
                    ScorePass = e.Exam.ScorePass, DateStart = e.Exam.DateStart, DateEnd = e.Exam.DateEnd, Duration = e.Exam.Duration,
                    QuestionsTotal = e.Exam.QuestionsTotal, ViewChoicesMix = e.Exam.ViewChoicesMix == true, QuestionsShuffle = e.Exam.QuestionsShuffle,
                    QuestionsProgress = e.Exam.QuestionsProgress, QuestionsCount = e.Exam.QuestionsCount, ResultQuestions = e.Exam.ResultQuestions == true,
                    ResultAnswers = e.Exam.ResultAnswers == true, Result = e.Exam.Result, ResultDate = e.Exam.ResultDate, ResultChoices = e.Exam.ResultChoices,
                    ResultMessage = e.Exam.ResultMessage, ViewMessage = e.Exam.ViewMessage, AttCount = e.AttCount, Repeat = e.Exam.Repeat, RepeatMax = e.Exam.RepeatMax,
                    EnrollType = e.Exam.EnrollType, ExcuseAccepted = e.ExcuseAccepted, ExcuseRequest = e.ExcuseRequest, Assigned = e.Assigned,
                    ViewCategory = e.Exam.ViewCategory, ViewDLevel = e.Exam.ViewDLevel, ViewScore = e.Exam.ViewScore
                }).FirstOrDefault();
            // The session is read in a second query, and only when the enrollment has a session
            // id. A deleted or missing session leaves Score and the session fields at their
            // defaults.
            var s = d?.SessionId == null ? null : Db.ExamSession.FirstOrDefault(t => t.SessionId == d.SessionId && !t.Deleted);
            if (s != null)
            {
                d.Score = s.Score; d.SessionArchived = s.Archived; d.SessionScored = s.Scored; d.SessionStatus = s.Status; d.SEndDate = s.SEndDate;
            }
            return d;
        }

        /// <summary>The exams of one course enrollment, checked against the exam options.</summary>
        public static List<StudentExam> StudentExams(this TDb Db, int UserId, int ceid, int CourseId, int GroupId, ExamOptions Options, string IP)
            => Db.StudentExamList(Db.ExamEnroll.Where(v => v.CEnrollmentId == ceid && v.UserId == UserId && v.CourseId == CourseId && v.GroupId == GroupId), Options, IP);

        /// <summary>The exams of all the user's running, not canceled course enrollments (dashboard).</summary>
        public static List<StudentExam> StudentExamsAll(this TDb Db, int UserId, ExamOptions Options, string IP)
            => Db.StudentExamList(Db.ExamEnroll.Where(v => v.UserId == UserId && Db.Enrollment.Any(c => c.EnrollmentId == v.CEnrollmentId && !c.Canceled && c.Group.Status == 2 && c.Course.Enable == true)), Options, IP);

        /// <summary>
        /// Shared by StudentExams and StudentExamsAll. It takes the already filtered ExamEnroll
        /// rows, runs one query, then checks each exam in memory.
        /// </summary>
        private static List<StudentExam> StudentExamList(this TDb Db, IQueryable<ExamEnroll> enrolls, ExamOptions Options, string IP)
        {
            // Only exams that are published (Publish == 1) and not deleted are kept. e is the
            // user's ExamEnrollment for the view row, and s is that enrollment's session if it is
            // not deleted. Both are subqueries, so a missing row becomes null and the defaults
            // below apply.
            var list = (from v in enrolls
                        join x in Db.Exam on v.ExamId equals x.ExamId
                        where !x.Deleted && x.Publish == 1
                        let e = Db.ExamEnrollment.FirstOrDefault(t => t.EnrollmentId == v.EnrollmentId)
                        let s = Db.ExamSession.FirstOrDefault(t => e != null && t.SessionId == e.SessionId && !t.Deleted)
                        select new StudentExam
                        {
                            // AttFirst, AttLast, the excuse fields and Assigned read e without a
                            // null test; in the SQL translation they come out null when there is
                            // no enrollment. Example: exam 7, ceid 12 and group 3 give the Url
                            // "/Exam/Enroll/7?ceid=12&GroupId=3".
                            ActivityId = x.ExamId, CourseId = v.CourseId, GroupId = v.GroupId, CourseName = x.Course.Name,
                            GroupName = Db.Group.Where(g => g.GroupId == v.GroupId).Select(g => g.Name).FirstOrDefault(),
                            Name = x.Name, Description = x.Description, TypeId = x.TypeId, Publish = x.Publish, Duration = x.Duration,
                            DateStart = x.DateStart, DateEnd = x.DateEnd, Result = x.Result, ResultDate = x.ResultDate, ScorePass = x.ScorePass,
                            RepeatMax = x.RepeatMax, SecureIP = x.SecureIP, SecureIPAllowed = x.SecureIPAllowed, EnrollType = x.EnrollType, QuestionCount = x.QuestionsCount,
                            AttCount = e != null ? e.AttCount : 0, AttFirst = e.AttFirst, AttLast = e.AttLast, Status = e != null ? e.Status : 0,
                            ExcuseAccepted = e.ExcuseAccepted, ExcuseRequest = e.ExcuseRequest, Assigned = e.Assigned,
                            Score = s != null ? s.Score : null, SessionStatus = s != null ? s.Status : (byte)0,
                            Url = "/Exam/Enroll/" + x.ExamId + "?ceid=" + v.CEnrollmentId + "&GroupId=" + v.GroupId
                        }).ToList();
            // ExamCheck runs on the materialized rows after the query and sets each row's state
            // from the options and the client IP.
            list.ForEach(t => t.ExamCheck(Options, IP));
            // The final order is by DateStart, applied after the checks regardless of the order
            // the query returned.
            return list.OrderBy(t => t.DateStart).ToList();
        }
    }

    public static partial class AssignmentQuery
    {
        /// <summary>The assignments of one course enrollment.</summary>
        public static List<StudentActivity> StudentAssignments(this TDb Db, int UserId, int ceid, int CourseId, int GroupId)
            => (from v in Db.AssignmentEnroll
                join a in Db.Assignment on v.AssignmentId equals a.AssignmentId
                where v.CEnrollmentId == ceid && v.UserId == UserId && v.CourseId == CourseId && v.GroupId == GroupId && !a.Deleted && a.Publish
                let e = Db.AssignmentEnrollment.FirstOrDefault(t => t.EnrollmentId == v.EnrollmentId)
                orderby a.DateStart
                select new StudentActivity
                {
                    // Only published, not deleted assignments are listed, ordered by DateStart.
                    // The bool Publish is turned into 1 or 0 to match the byte Publish of other
                    // activities. Score, ScoreDesc and the attempt dates are null without an
                    // enrollment. The Url carries ceid but no group.
                    ActivityId = a.AssignmentId, Name = a.Name, Description = a.Description, CourseId = v.CourseId, GroupId = v.GroupId, DateStart = a.DateStart, DateEnd = a.DateEnd,
                    RepeatMax = a.RepeatMax, AttCount = e != null ? e.AttCount : 0, AttFirst = e.AttFirst, AttLast = e.AttLast,
                    Status = e != null ? e.Status : 0, Score = e.Score, ScoreDesc = e.ScoreDesc, Publish = (byte)(a.Publish ? 1 : 0),
                    Url = "/Assignment/Enroll/" + a.AssignmentId + "?ceid=" + v.CEnrollmentId
                }).ToList();

        /// <summary>One assignment enrollment of the user, with the assignment's settings.</summary>
        public static AssignmentDetails AssignmentDetails(this TDb Db, int EnrollmentId, int UserId)
            => Db.AssignmentEnrollment.Where(e => e.EnrollmentId == EnrollmentId && e.UserId == UserId && !e.Assignment.Deleted)
                .Select(e => new AssignmentDetails
                {
                    CEId = e.CEId, AssignmentId = e.AssignmentId, Name = e.Assignment.Name, Description = e.Assignment.Description, EnrollmentId = e.EnrollmentId, SessionId = e.SessionId,
                    CourseId = e.Assignment.CourseId, CourseName = e.Assignment.Course.Name, GroupId = e.GroupId, GroupName = e.Group.Name,
                    DateLimit = e.Assignment.DateLimit, DateStart = e.Assignment.DateStart, DateEnd = e.Assignment.DateEnd,
                    UploadType = e.Assignment.UploadType, UploadSize = e.Assignment.UploadSize, Repeat = e.Assignment.Repeat, RepeatMax = e.Assignment.RepeatMax,
                    AttCount = e.AttCount, AttFirst = e.AttFirst, AttLast = e.AttLast, Result = e.Assignment.Result,
                    Status = e.Status, Score = e.Score, ScoreDesc = e.ScoreDesc
                }).FirstOrDefault();
    }

    public static partial class ContentQuery
    {
        /// <summary>The contents of one course enrollment; with a current week, only those starting by that week.</summary>
        public static List<StudentContent> StudentContents(this TDb Db, int UserId, int ceid, int CourseId, int? GroupId, int? WeekEnd)
            => (from v in Db.ContentEnroll
                join c in Db.Content on v.ContentId equals c.ContentId
                where v.CEnrollmentId == ceid && v.UserId == UserId && v.CourseId == CourseId && (GroupId == null || v.GroupId == GroupId) && !c.Deleted && c.Publish == 1
                      && (WeekEnd == null || c.WeekStart <= WeekEnd)
                let e = Db.ContentEnrollment.FirstOrDefault(t => t.EnrollmentId == v.EnrollmentId)
                orderby c.Container.ContainerIndex, c.ContentIndex
                select new StudentContent
                {
                    // A content without a container gets ContainerIndex 0. Status and
                    // ContentStatus both take the enrollment status, 0 when there is none. A null
                    // GroupId matches every group. With WeekEnd 4, a content whose WeekStart is 3
                    // or 4 is listed and one starting in week 5 is not.
                    ContentId = c.ContentId, ContentIndex = c.ContentIndex, ContainerId = c.ContainerId, ContainerIndex = c.Container != null ? c.Container.ContainerIndex : 0,
                    CourseId = v.CourseId, GroupId = v.GroupId, Name = c.Name, TypeId = c.TypeId, TypeGroup = c.Type.TypeGroup, FileId = c.FileId,
                    Duration = c.Duration, Publish = (byte)c.Publish, WeekStart = c.WeekStart, WeekEnd = c.WeekEnd, OpenFormat = c.OpenFormat,
                    Progress = c.Type.Progress, DownloadEnable = c.Download,
                    AttCount = e != null ? e.AttCount : 0, AttFirst = e.AttFirst, AttLast = e.AttLast, Status = e != null ? e.Status : 0, ContentStatus = e != null ? e.Status : 0,
                    Score = e.Score, ScorePercent = e != null ? e.ScorePercent : 0, ScoreData = e.ScoreData,
                    PlayTime = e.PlayTime, PlayTotal = e.PlayTotal, PlayLast = e.PlayLast, PlayData = e.PlayData,
                    Url = "/Content/Enroll/" + c.ContentId + "?ceid=" + v.CEnrollmentId + "&GroupId=" + v.GroupId
                }).ToList();

        /// <summary>The contents beside an open content: the week limit applies only to weekly terms with a current week (0: none).</summary>
        public static List<StudentContent> StudentContents(this TDb Db, int UserId, int CourseId, int? GroupId, int ceid, bool weekly, int week)
            => Db.StudentContents(UserId, ceid, CourseId, GroupId, weekly && week > 0 ? week : null);
    }

    public static partial class VClassQuery
    {
        /// <summary>The virtual classes of one course enrollment, with their live/replay state.</summary>
        public static List<StudentContent> StudentVClass(this TDb Db, int UserId, int ceid, int CourseId, int GroupId, int? WeekEnd)
        {
            // Follows the same pattern as contents, but it is always limited to one group and
            // ordered by StartDate. ContentStatus holds the class's own status and Status holds
            // the user's. AttCount adds live and replay attendances, so 2 live and 1 replay give
            // 3.
            var list = (from v in Db.VClassEnroll
                        join c in Db.VClass on v.VClassId equals c.VClassId
                        where v.CEnrollmentId == ceid && v.UserId == UserId && v.CourseId == CourseId && v.GroupId == GroupId && !c.Deleted && c.Publish == 1
                              && (WeekEnd == null || c.WeekStart <= WeekEnd)
                        let e = Db.VClassEnrollment.FirstOrDefault(t => t.EnrollmentId == v.EnrollmentId)
                        orderby c.StartDate
                        select new StudentContent
                        {
                            ContentId = c.VClassId, ContentIndex = c.ContentIndex, ContainerId = c.ContainerId, ContainerIndex = c.Container != null ? c.Container.ContainerIndex : 0,
                            CourseId = v.CourseId, GroupId = v.GroupId, Name = c.Name, StartDate = c.StartDate, Duration = c.Duration, Publish = (byte)c.Publish,
                            WeekStart = c.WeekStart, WeekEnd = c.WeekEnd, ContentStatus = c.Status, PKey = v.PKey, LiveBased = true,
                            AttCount = e != null ? e.LiveCount + e.ReplayCount : 0, LiveCount = e != null ? e.LiveCount : 0, AttFirst = e.AttFirst, AttLast = e.AttLast,
                            Status = e != null ? e.Status : 0, Url = "/VClass/Enroll/" + c.VClassId + "?ceid=" + v.CEnrollmentId
                        }).ToList();
            // VClassStatus runs on each materialized row, after the query has completed.
            list.ForEach(VClassStatus);
            return list;
        }
    }
}
