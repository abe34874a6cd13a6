/*
 * Handles a student's exam session: starting it and saving answers to its questions. ESessionStart
 * loads the caller's session and, on a session not yet started (Status below 2), restarts its
 * clock, sets the end time from its duration (capped by AbsoluteEnd when one is set), marks the
 * enrollment and saves. Answer, Answer2 and Answer4 each load one answer row with its session and
 * reject it once that session's SEndDate has passed. Otherwise they overwrite the stored choice
 * and text. Each outcome is written both to the ILogger and to the exam logger, and the client
 * gets a JSON result whose success, timelimit and butce fields tell it what happened.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Campus.Models;
using Velvidor.Data;

namespace Velvidor.Campus.Student.Controllers;


/// <summary>
/// Every database lookup below filters by UserId as well as by the ids in the request, so a row
/// that belongs to another user comes back as not found.
/// </summary>
[TPackage(typeof(AnswerController))]
public class AnswerController : Controller
{
    /// <summary>
    /// Entities loaded from Db are tracked, so the actions change their properties in place and
    /// then call SaveChanges to write them.
    /// </summary>
    public readonly TDb Db;
    public readonly ILogger Logger;
    /// <summary>
    /// Receives structured session and answer records (timing, client date and duration, IP, agent,
    /// outcome key), separate from the plain text written to Logger.
    /// </summary>
    public readonly Learning.ExamModule.IExamLogger ExamLogger;

    public AnswerController(TDb db, ILogger<AnswerController> logger, Learning.ExamModule.IExamLogger examLogger)
    {
        Db = db;
        ExamLogger = examLogger;
        Logger = logger;
    }


    /// <summary>
    /// With SDuration 40, now 10:00 and AbsoluteEnd 10:30, the new end 10:40 is past the cap. A
    /// Status 0 session then ends at 10:30. A Status 1 session whose previous StartDate was 9:55
    /// ends 300 seconds after the cap, at 10:35. The response's kalan is the seconds left.
    /// </summary>
    public IActionResult ESessionStart(int EnrollmentId, int SessionId, string clientDate, int clientDuration = 0)
    {
        var _stopWatch = new Stopwatch();
        _stopWatch.Start();
        var browserAgent = ClientAgent();
        int l_KalanSystem = 0;
        try
        {
            var sess = Db.ExamSession.Include(i => i.Enrollment).FirstOrDefault(t => t.SessionId == SessionId && !t.Deleted && t.UserId == UserId);
            if (sess != null)
            {
                // Taken from the stored end before anything changes. For an already started
                // session this is the value returned, and it can be zero or negative once the end
                // has passed; the cast drops the fraction.
                l_KalanSystem = (int)(sess.SEndDate - DateTime.Now).TotalSeconds;
                if (sess.Status < 2)
                {
                    // Seconds since the previously stored start, read before StartDate is
                    // overwritten below; only the Status 1 branch of the cap uses it.
                    var oldBaslangicTarihi = (DateTime.Now - sess.StartDate).TotalSeconds;

                    // A session with Status 0 or 1 gets its full SDuration again, counted from
                    // this call.
                    sess.StartDate = DateTime.Now;
                    sess.SEndDate = sess.StartDate.AddMinutes(sess.SDuration);
                    if (sess.AbsoluteEnd.HasValue)
                    {
                        if (sess.StartDate.AddMinutes(sess.SDuration) > sess.AbsoluteEnd.Value)
                        {
                            // A Status 1 session is allowed past AbsoluteEnd by the time elapsed
                            // since its earlier start; a Status 0 session stops exactly at
                            // AbsoluteEnd.
                            if (sess.Status == 1)
                                sess.SEndDate = sess.AbsoluteEnd.Value.AddSeconds(oldBaslangicTarihi);
                            else
                                sess.SEndDate = sess.AbsoluteEnd.Value;
                        }
                    }
                    // Opening a session marks its enrollment with status 1 and raises an attempt
                    // count of 0 to 1; a higher count is left as it is.
                    if (sess.Enrollment.Status != 1)
                        sess.Enrollment.Status = 1;
                    if (sess.Enrollment.AttCount == 0)
                        sess.Enrollment.AttCount = 1;

                    sess.ClientIP = IP();
                    sess.ClientBrowser = browserAgent;
                    // Status 2 makes later calls for this session skip this whole block and only
                    // report the time left.
                    sess.Status = 2; // oturum başlatıldı
                    Db.SaveChanges();

                    // The logged remaining time is still the one computed before the clock was
                    // reset.
                    ExamLogger.SessionLog(new Learning.ExamModule.ESessionLog(_stopWatch, EnrollmentId, SessionId, clientDate, clientDuration, true, "session.start.success", "Oturum başlatıldı", IP(), ClientAgent(), l_KalanSystem));

                    // Recomputed from the new SEndDate so the client receives the time left under
                    // the new end.
                    l_KalanSystem = (int)(sess.SEndDate - DateTime.Now).TotalSeconds;
                }
                _stopWatch.Stop();
                // A session that was found reports success even when its time has run out; the
                // client has to judge that from kalan.
                return Json(new { success = true, timelimit = false, kalan = l_KalanSystem });
            }
            // Reached when no session matches the id, it is deleted, or it belongs to another
            // user.
            ExamLogger.SessionLog(new Learning.ExamModule.ESessionLog(_stopWatch, EnrollmentId, SessionId, clientDate, clientDuration, true, "session.start.notfound", "Oturum bulunamadı !", IP(), ClientAgent()));
            return Json(new { success = false, timelimit = true, mesg = "Oturum bulunamadı !" });
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Exam.Session.ESessionStart.Error");
            ExamLogger.SessionLog(new Learning.ExamModule.ESessionLog(
                _stopWatch,
                EnrollmentId,
                SessionId,
                clientDate,
                clientDuration,
                true,
                "session.start.error",
                "Oturum başlatırken hata oluştu",
                IP(),
                ClientAgent(),
                logError: e
            ));
            return Json(new { success = false, timelimit = true });
        }
    }


    /// <summary>
    /// Same flow as Answer4, except that the saved response carries no kalan and the saved log
    /// entry omits the remaining seconds.
    /// </summary>
    [Authorize(AuthenticationSchemes = "StudentCookie")]
    public IActionResult Answer2(int EnrollmentId, int SessionId, int AnswerId, string answer, string answerText, int answerIndex, string clientDate, int clientDuration = 0)
    {
        var _stopWatch = new Stopwatch();
        _stopWatch.Start();
        var browserAgent = ClientAgent();
        try
        {
            if (AnswerId > 0)
            {
                // At least one of answerIndex, answerText or answer must be present; answerIndex
                // is used only here and in the logs and is never stored.
                if (answerIndex > 0 || !string.IsNullOrEmpty(answerText) || !string.IsNullOrEmpty(answer))
                {
                    var ans = Db.QuestionAnswer.Include(t => t.Session).FirstOrDefault(t => t.AnswerId == AnswerId && t.SessionId == SessionId && t.UserId == UserId);
                    if (ans != null && ans.Session != null)
                    {
                        // A value below 1 rejects the save: an SEndDate 0.6 seconds ahead gives 0
                        // after the cast, so the answer is refused.
                        var l_KalanSystem = (int)(ans.Session.SEndDate - DateTime.Now).TotalSeconds;
                        if (l_KalanSystem < 1)
                        {
                            Logger.LogWarning("velvidor.exam.answer.timeinvalid");
                            ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "session.answer.timeout", "Sınav süresi bitti !", IP(), ClientAgent(), l_KalanSystem));
                            return Json(new { success = false, butce = 2, timelimit = false, mesg = "Sınav Süresi bitti !" });
                        }
                        // The stored choice, text, IP and date are replaced by what this request
                        // carries, so the last accepted request for an answer row wins.
                        ans.ChoiceIds = answer;
                        ans.AnswerText = answerText;
                        ans.AnswerIP = IP();
                        ans.AnswerDate = DateTime.Now;
                        Db.SaveChanges();
                        ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, true, "session.answer.saved", "Cevap kaydedildi", IP(), ClientAgent()));
                        return Json(new { success = true, butce = 1, timelimit = false });
                    }
                    else
                    {
                        Logger.LogWarning("velvidor.exam.answer.notfound");
                        ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "session.answer.notfound", "Cevap bulunamadı !", IP(), ClientAgent()));
                        return Json(new { success = false, butce = 2, timelimit = false, mesg = "Cevap bulunamadı !" });
                    }
                }
            }
            // Reached when AnswerId is 0 or less or no answer content was sent. Nothing is saved
            // and nothing goes to the exam logger, yet success is true with butce 99.
            Logger.LogWarning("velvidor.exam.answer.zeroid");
            _stopWatch.Stop();
            return Json(new { success = true, butce = 99, timelimit = false, mesg = "" });

        }
        catch (Exception e)
        {
            Logger.LogError(e, "velvidor.exam.answer.error");
            ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "session.answer.error", "Beklenmedik bir hata oluştu", IP(), ClientAgent(), logError: e));
        }
        // Only the catch block reaches this line. Butce 3 with timelimit true asks the client to
        // resend the questions it shows as failed.
        return Json(new { success = false, butce = 3, timelimit = true, mesg = "Beklenmedik bir hata oluştu, lütfen kırmızı renkli soruları tekrar gönderin !" });
    }


    /// <summary>
    /// Like Answer2, but both the saved log entry and the response include the seconds left in the
    /// session as kalan.
    /// </summary>
    [Authorize(AuthenticationSchemes = "StudentCookie")]
    public IActionResult Answer4(int EnrollmentId, int SessionId, int AnswerId, string answer, string answerText, int answerIndex, string clientDate, int clientDuration = 0)
    {
        var _stopWatch = new Stopwatch();
        _stopWatch.Start();
        var browserAgent = ClientAgent();
        try
        {
            if (AnswerId > 0)
            {
                if (answerIndex > 0 || !string.IsNullOrEmpty(answerText) || !string.IsNullOrEmpty(answer))
                {
                    var ans = Db.QuestionAnswer.Include(t => t.Session).FirstOrDefault(t => t.AnswerId == AnswerId && t.SessionId == SessionId && t.UserId == UserId);
                    if (ans != null && ans.Session != null)
                    {
                        // Read from the session joined to the answer row, so the limit is the
                        // SEndDate that ESessionStart last wrote for that session.
                        var l_KalanSystem = (int)(ans.Session.SEndDate - DateTime.Now).TotalSeconds;
                        if (l_KalanSystem < 1)
                        {
                            Logger.LogWarning("velvidor.exam.answer.timeinvalid");
                            ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "session.answer.timeout", "Sınav süresi bitti !", IP(), ClientAgent(), l_KalanSystem));
                            return Json(new { success = false, butce = 2, timelimit = false, mesg = "Sınav Süresi bitti !" });
                        }
                        // The stored choice, text, IP and date are replaced by what this request
                        // carries, so the last accepted request for an answer row wins.
                        ans.ChoiceIds = answer;
                        ans.AnswerText = answerText;
                        ans.AnswerIP = IP();
                        ans.AnswerDate = DateTime.Now;
                        Db.SaveChanges();
                        ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, true, "session.answer.saved", "Cevap kaydedildi", IP(), ClientAgent(), l_KalanSystem));
                        return Json(new { success = true, butce = 1, kalan = l_KalanSystem, timelimit = false });
                    }
                    else
                    {
                        Logger.LogWarning("velvidor.exam.answer.notfound");
                        ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "session.answer.notfound", "Cevap bulunamadı !", IP(), ClientAgent()));
                        return Json(new { success = false, butce = 2, timelimit = false, mesg = "Cevap bulunamadı !" });
                    }
                }
            }
            // Reached when AnswerId is 0 or less or no answer content was sent. Nothing is saved
            // and nothing goes to the exam logger, yet success is true with butce 99.
            Logger.LogWarning("velvidor.exam.answer.zeroid");
            _stopWatch.Stop();
            return Json(new { success = true, butce = 99, timelimit = false, mesg = "" });

        }
        catch (Exception e)
        {
            Logger.LogError(e, "velvidor.exam.answer.error");
            ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "session.answer.error", "Beklenmedik bir hata oluştu", IP(), ClientAgent(), logError: e));
        }
        return Json(new { success = false, butce = 3, timelimit = true, mesg = "Beklenmedik bir hata oluştu, lütfen kırmızı renkli soruları tekrar gönderin !" });
    }

    /// <summary>
    /// Like Answer4, but it first requires a positive UserId (butce 98 without one). A missing
    /// answer row gives butce 99 instead of 2. Empty input yields success false with an exam log
    /// entry rather than a silent success.
    /// </summary>
    [Authorize(AuthenticationSchemes = "StudentCookie")]
    public IActionResult Answer(int EnrollmentId, int SessionId, int AnswerId, string answer, string answerText, int answerIndex, string clientDate, int clientDuration = 0)
    {
        var _stopWatch = new Stopwatch();
        _stopWatch.Start();
        var browserAgent = ClientAgent();
        try
        {
            // A null or non-positive UserId skips every lookup and falls through to the butce 98
            // response that asks the student to sign in again.
            if (UserId is not null && UserId > 0)
            {
                if (AnswerId > 0)
                {
                    if (answerIndex > 0 || !string.IsNullOrEmpty(answerText) || !string.IsNullOrEmpty(answer))
                    {
                        var ans = Db.QuestionAnswer.Include(t => t.Session).FirstOrDefault(t => t.AnswerId == AnswerId && t.SessionId == SessionId && t.UserId == UserId);
                        if (ans != null && ans.Session != null)
                        {
                            // Read from the session joined to the answer row, so the limit is the
                            // SEndDate that ESessionStart last wrote for that session.
                            var l_KalanSystem = (int)(ans.Session.SEndDate - DateTime.Now).TotalSeconds;
                            if (l_KalanSystem < 1)
                            {

                                Logger.LogWarning("velvidor.exam.answer.timeinvalid");
                                ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "session.answer.timeout", "Sınav süresi bitti !", IP(), ClientAgent(), l_KalanSystem));
                                return Json(new { success = false, butce = 2, timelimit = false, mesg = "Sınav Süresi bitti !" });
                            }
                            // The stored choice, text, IP and date are replaced by what this
                            // request carries, so the last accepted request for an answer row
                            // wins.
                            ans.ChoiceIds = answer;
                            ans.AnswerText = answerText;
                            ans.AnswerIP = IP();
                            ans.AnswerDate = DateTime.Now;
                            Db.SaveChanges();
                            ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, true, "session.answer.saved", "Cevap kaydedildi", IP(), ClientAgent(), l_KalanSystem));
                            return Json(new { success = true, butce = 1, kalan = l_KalanSystem, timelimit = false });
                        }
                        else
                        {
                            Logger.LogWarning("velvidor.exam.answer.notfound");
                            ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "session.answer.notfound", "Cevap bulunamadı !", IP(), ClientAgent()));
                            // Here butce 99 means the row was not found, while the other two
                            // answer actions use 2 for the same case.
                            return Json(new { success = false, butce = 99, timelimit = false, mesg = "Cevap bulunamadı !" });
                        }

                    }
                }
                // Covers both a non-positive AnswerId and a request with no answer content.
                Logger.LogWarning("velvidor.exam.answer.zeroid");
                ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "velvidor.exam.answer.zeroid", "Cevap okunamadı !", IP(), ClientAgent()));
                _stopWatch.Stop();
                return Json(new { success = false, butce = 99, timelimit = false, mesg = "Cevap okunamadı !" });
            }
            Logger.LogWarning("velvidor.exam.answer.usernotfound");
            ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "velvidor.exam.answer.usernotfound", "Kullanıcı bulunamadı !", IP(), ClientAgent()));
            _stopWatch.Stop();
            return Json(new { success = false, butce = 98, timelimit = false, mesg = "Yeniden giriş yapmalısınız ?" });
        }
        catch (Exception e)
        {
            // The exception is logged and swallowed; the shared error response after the try block
            // is then returned.
            Logger.LogError(e, "velvidor.exam.answer.error");
            ExamLogger.AnswerLog(new Learning.ExamModule.EAnswerLog(_stopWatch, EnrollmentId, SessionId, AnswerId, answerIndex, answer, answerText, clientDate, clientDuration, false, "session.answer.error", "Beklenmedik bir hata oluştu", IP(), ClientAgent(), logError: e));
        }
        return Json(new { success = false, butce = 3, timelimit = true, mesg = "Beklenmedik bir hata oluştu, lütfen kırmızı renkli soruları tekrar gönderin !" });
    }

    /// <summary>
    /// Address of the direct connection peer; each action calls it several times per request and
    /// stores it on the session or answer row.
    /// </summary>
    public string IP()
    {
        return Request.HttpContext.Connection.RemoteIpAddress.ToString();
    }

    /// <summary>
    /// Read from the signed-in principal on every access; Answer treats null or a value of 0 or
    /// less as no user.
    /// </summary>
    public int? UserId => User.UserId2();

    /// <summary>
    /// Returns the first User-Agent value after passing it through SubstringX with 4000 and "...",
    /// or "none" when the header is absent.
    /// </summary>
    public string ClientAgent()
    {
        var BrowserAgent = "none";
        if (Request.Headers["User-Agent"].Count > 0)
            BrowserAgent = Request.Headers["User-Agent"][0].SubstringX(4000, "...");
        return BrowserAgent;
    }
}
