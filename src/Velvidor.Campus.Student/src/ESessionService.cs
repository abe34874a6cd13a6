/*
 * Records the lifecycle and errors of exam sessions through the TDb context. SessionStart stamps a
 * user's non-deleted session as started in one bulk update. SessionError and AnswerError append
 * ExamLog rows while an existing-row count stays under five, and turn any failure into a logged
 * error and a false result. SessionLog takes its arguments and returns true without touching the
 * database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using Velvidor.Data;

namespace Velvidor.Campus.Student
{
    public class ESessionService : IESessionService
    {
        public readonly ILogger Logger;
        public readonly TDb Db;

        public ESessionService(TDb db, ILogger<ESessionService> logger)
        {
            Db = db;
            Logger = logger;
        }

        public bool SessionStart(int UserId, int SessionId, string ip, string browser)
        {
            // The update runs against the matching rows without loading them, and its result is
            // the affected-row count, so this returns true only when exactly one row was reported
            // updated.
            return Db.ExamSession.Where(t => t.SessionId == SessionId &&
                                             t.UserId == UserId &&
                                             t.Deleted == false)
                                .UpdateFromQuery(x => new ExamSession
                                {
                                    StartDate = DateTime.Now,
                                    Status = 2,
                                    ClientIP = ip,
                                    ClientBrowser = browser
                                }) == 1;
        }

        /// <summary>
        /// Recurses down the InnerException chain and returns only the innermost message, e.g. an
        /// outer "A" wrapping "B" yields "B"; msg is discarded whenever an inner exception exists.
        /// </summary>
        public string FindMessage(Exception ex)
        {
            string msg = ex.Message;
            if (ex.InnerException != null)
            {
                return FindMessage(ex.InnerException);
            }
            return msg;
        }

        public bool SessionError(int UserId, int SessionId, string key, Exception ex)
        {
            try
            {
                // The cap counts rows of this session whose LogData equals key, while the row
                // written stores the exception message in LogData; a new row is added while the
                // count is 0 to 4.
                if (Db.ExamLog.Count(t => t.SessionId == SessionId && t.LogData == key) < 5)
                {
                    ExamLog ll = new ExamLog
                    {
                        SessionId = SessionId,
                        UserId = UserId,
                        LogDate = DateTime.Now,
                        LogData = FindMessage(ex)
                    };
                    Db.ExamLog.Add(ll);
                    Db.SaveChanges();
                    return true;
                }
            }
            catch(Exception e)
            {
                // Errors from counting or saving are caught here, so callers see false instead of
                // an exception.
                Logger.LogError(e, "ESessionService.SessionError.Error");
            }
            return false;
        }

        public bool AnswerError(int UserId, int SessionId, int AnswerId, string Answer, string AnswerText, Exception ex)
        {
            try
            {
                // This cap counts by AnswerId alone, across every session and user.
                if (Db.ExamLog.Count(t => t.AnswerId == AnswerId) < 5)
                {
                    ExamLog ll = new ExamLog
                    {
                        SessionId = SessionId,
                        UserId = UserId,
                        AnswerId = AnswerId,
                        AnswerText = AnswerText,
                        LogDate = DateTime.Now,
                        LogData = FindMessage(ex)
                    };
                    Db.ExamLog.Add(ll);
                    Db.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e, "ESessionService.AnswerError.Error");
            }
            return false;
        }

        public bool SessionLog(int UserId, int SessionId, string ip, string browser, string key,string value=null)
        {
            return true;
        }
    }
}
