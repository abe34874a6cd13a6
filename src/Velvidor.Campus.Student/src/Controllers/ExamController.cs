/*
 * Runs a student through an exam: Details shows an enrollment's availability, answer counts and
 * any time left to resume, the Details POST starts or resumes a session, ESession loads the
 * questions, and the ESession POST and ESessionEnd close it. Each step reloads the enrollment or
 * session from Db for the current UserId. Details re-checks availability with ExamCheck against
 * the tenant ExamOptions and the caller's IP on every visit. Actions hand over through redirects
 * that carry the enrollment id together with the session id. Session starts, loads and ends are
 * written through IExamLogger with the Stopwatch time and the client agent.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Velvidor.Data;
using Velvidor.Platform.Attributes;
using Velvidor.Services;
using Velvidor.Campus.Student.Models;
using Velvidor.Learning.ExamModule;
using Velvidor.Campus.WebAdmin;
using Newtonsoft.Json;

namespace Velvidor.Campus.Student.Controllers
{
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
    public class ExamController : BaseController<ExamController>
    {
        /// <summary>
        /// Tenant exam settings, taken once from ITenancyOptions in the constructor;
        /// DisableSessions writes into this same object.
        /// </summary>
        private ExamOptions Options;
        /// <summary>
        /// Kept so OptionsUpdate can reload ExamOptions from the application configuration.
        /// </summary>
        private IOptions<AppConfiguration> AppConfig;
        private IExamLogger ExamLogger;

        public ExamController(WebServices<ExamController> services, TDb db, ITenancyOptions<ModuleOptions> modules, ITenancyOptions<ExamOptions> options, IOptions<AppConfiguration> appConfig, IExamLogger examLogger) : base(services, db, modules)
        {
            this.AppConfig = appConfig;
            this.Options = options.Value;
            this.ExamLogger = examLogger;
        }
        /// <summary>
        /// Reloads ExamOptions through the base class, then shows a confirmation and redirects to
        /// Home.
        /// </summary>
        public IActionResult OptionsUpdate()
        {
            base.OptionsUpdate<ExamOptions>(AppConfig);
            this.Success("Sınav ayarları yenilendi !");
            return RedirectIndex("Home");
        }
        /// <summary>
        /// Admin-only switch that sets DisableSessions on the held options object and shows a
        /// warning whose text depends on d.
        /// </summary>
        [Authorize(Roles = "Admin")]
        public IActionResult DisableSessions(bool d)
        {
            Options.DisableSessions = d;
            if (d)
            {
                this.Warning("Sınav yeni oturumlara kapatıldı !");
            }
            else
            {
                this.Warning("Sınav yeni oturumlara açıldı !");
            }
            return RedirectIndex("Home");
        }
        /// <summary>
        /// ExamEnroll returns the enrollment id for exam id under course enrollment ceid, or null.
        /// A result opens Details with GroupId kept. Null shows not-found and returns to the course
        /// page for ceid.
        /// </summary>
        public IActionResult Enroll(int id, int ceid, int GroupId)
        {
            var eid = ExamQuery.ExamEnroll(Db, id, UserId.Value, ceid);
            if (eid != null)
            {
                return RedirectToAction("Details", new { id = eid, GroupId = GroupId });
            }
            else
            {
                this.RecordNotFound();
                return RedirectToAction("Details", "Course", new { id = ceid, GroupId = GroupId });
            }
        }
        /// <summary>
        /// Builds the landing page for enrollment id. A null result from ExamDetails means no
        /// access. ExamCheck then decides Avaible, and the branches below either resume a running
        /// session or load answer previews.
        /// </summary>
        public IActionResult Details(int id)
        {
            var f = ExamQuery.ExamDetails(Db, CompanyId, id, UserId.Value);
            if (f == null)
            {
                this.Warning("Giriş yetkiniz yok !");
                return RedirectIndex();
            }
            else
            {
                // Avaible and AvaibleMessage come from this call, using the exam options and the
                // caller's IP.
                f.ExamCheck(Options, IP());
                if (f.Avaible)
                {
                    // An available exam with an undeleted session below Status 3 that has left
                    // status 0 is resumed by redirecting straight to ESession.
                    var session = (from t in Db.ExamSession where t.EnrollmentId == f.EnrollmentId && t.Deleted == false && t.Status < 3 select t).FirstOrDefault();
                    if (session != null)
                    {
                        if (session.Status != 0)
                        {
                            if (f.Avaible)
                            {
                                return RedirectToAction("ESession", new { EnrollmentId = session.EnrollmentId, SessionId = session.SessionId });
                            }
                            else
                            {
                                session.EndDate = DateTime.Now;
                                session.EndAuto = true;
                                session.EndType = (byte)3;
                                Db.SaveChanges();
                            }
                        }
                    }

                }
                else if (f.SessionId != null)
                {
                    // The exam is not available but a session exists. A session still at status 0
                    // sets AttCount to 0, which skips the resume block below. Any other status
                    // loads answer previews, from the archive when SessionArchived is set.
                    var session = (from t in Db.ExamSession where t.EnrollmentId == f.EnrollmentId && t.Deleted == false select t).FirstOrDefault();
                    if (session.Status == 0)
                    {
                        f.AttCount = 0;
                    }
                    else
                    {
                        if (f.SessionArchived)
                        {
                            f.Answers = ExamSessionExtensions.AnswerPreviewsArchived(Db, CompanyId, UserId.Value, f.SessionId.Value);
                        }
                        else
                        {
                            f.Answers = ExamSessionExtensions.AnswerPreviews(Db, CompanyId, UserId.Value, f.SessionId.Value);


                        }
                        // Answers are counted three ways. ACount has text, PCount has an answer
                        // date but no text, and ECount was never dated. For example, 10 answers
                        // with 6 texts, 1 dated but empty and 3 undated give 6, 1 and 3.
                        f.ACount = f.Answers.Count(t => !string.IsNullOrEmpty(t.AnswerText));
                        f.PCount = f.Answers.Count(t => t.AnswerDate != null && string.IsNullOrEmpty(t.AnswerText));
                        f.ECount = f.Answers.Count(t => t.AnswerDate == null);
                    }
                }
                // LastSessionTimeHas becomes true only if all of these hold: there are attempts,
                // the status is not 0, QuestionsProgress is not 2 or ECount is above 0,
                // ContinueSessionFromEnd is on, and now lies within the optional DateStart and
                // DateEnd.
                f.LastSessionTimeHas = false;
                if (f.AttCount > 0)
                {
                    if (f.SessionStatus != 0)
                    {
                        if (f.QuestionsProgress != 2 || f.ECount > 0)
                        {
                            if (Options.ContinueSessionFromEnd)
                            {
                                if (!f.DateStart.HasValue || f.DateStart.HasValue && f.DateStart < DateTime.Now)
                                {
                                    if (!f.DateEnd.HasValue || f.DateEnd.HasValue && f.DateEnd > DateTime.Now)
                                    {
                                        // The latest undeleted session of this user on the
                                        // enrollment, ordered by StartDate.
                                        var ls = (from t in Db.ExamSession.Include(i => i.Exam) where t.UserId == UserId && t.EnrollmentId == f.EnrollmentId && t.Deleted == false orderby t.StartDate descending select t).FirstOrDefault();
                                        if (ls != null)
                                        {
                                            // Seconds until SEndDate. Only more than 3 seconds
                                            // counts: 90.4 seconds gives LastSessionTimeLeft 90,
                                            // while 2.5 seconds leaves the flag false.
                                            var sc = (ls.SEndDate - DateTime.Now).TotalSeconds;
                                            if (sc > 3)
                                            {
                                                f.LastSessionTimeHas = true;
                                                f.LastSessionTimeLeft = (int)sc;
                                                f.LastSessionId = ls.SessionId;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

                // The user's name fills the {Name} and {Surname} placeholders in the configured
                // ConfirmMessage. Sessions lists every session of the enrollment with no Deleted
                // filter.
                var user = (from t in Db.User where t.Id == UserId.Value select t).FirstOrDefault();
                f.Name = user.Name;
                f.Surname = user.Surname;
                f.ConfirmMessage = Options.ConfirmMessage;
                f.Sessions = (from t in Db.ExamSession where t.EnrollmentId == f.EnrollmentId select t).ToList();
                f.ConfirmMessage = f.ConfirmMessage.Replace("{Name}", f.Name);
                f.ConfirmMessage = f.ConfirmMessage.Replace("{Surname}", f.Surname);
                return View(f);
            }

        }
        /// <summary>
        /// Starts or resumes the session for model.EnrollmentId. Only that id is taken from the
        /// model, and the enrollment is reloaded and re-checked. Any path that passes the user
        /// check without reaching ESession ends on Details for the same enrollment, and an
        /// exception becomes an error message there.
        /// </summary>
        [HttpPost]
        public IActionResult Details(ExamDetails model)
        {
            if (model != null)
            {
                if (UserId != null)
                {
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    try
                    {
                        var f = ExamQuery.ExamDetails(Db, CompanyId, model.EnrollmentId, UserId.Value);
                        if (f != null)
                        {
                            f.ExamCheck(Options, IP());
                            if (f.Avaible)
                            {
                                // An undeleted session below Status 3 is reused, so a repeated
                                // post goes back to the same session instead of adding one. The
                                // Status test runs in memory after ToList.
                                var session = (from t in Db.ExamSession where t.EnrollmentId == f.EnrollmentId && t.Deleted == false select t).ToList().FirstOrDefault(t => t.Status < 3);
                                if (session != null)
                                {
                                    return RedirectToAction("ESession", new { EnrollmentId = session.EnrollmentId, SessionId = session.SessionId });
                                }
                                else
                                {
                                    // ExamSessionAdd creates the session with the caller's IP.
                                    // Only a positive SessionId counts as success and is logged.
                                    // Otherwise a warning with the enrollment id is logged and the
                                    // user returns to Details.
                                    var add = ExamQuery.ExamSessionAdd(Db, CompanyId, UserId.Value, f.EnrollmentId, IP());
                                    if (add != null)
                                    {
                                        if (add.SessionId > 0)
                                        {
                                            ExamLogger.SessionLog(new ESessionLog(sw, add.EnrollmentId, add.SessionId, null, 0, true, "session.add.success", "Oturum oluşturuldu", IP(), ClientAgent()));
                                            return RedirectToAction("ESession", new { EnrollmentId = add.EnrollmentId, SessionId = add.SessionId });
                                        }
                                    }
                                }
                                Logger.LogWarning("exam.session.add.warning:{0}", model.EnrollmentId);
                            }
                            else
                            {
                                this.Warning(f.AvaibleMessage);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Error("Beklenmedik bir hata oluştu ve bildirildi, lütfen daha sonra tekar deneyin !");
                        Logger.LogError(ex, "velvidor.exam.details.error");
                    }
                    // The timer may still be running on the failure paths, so it is stopped before
                    // the redirect.
                    if (sw.IsRunning)
                    {
                        sw.Stop();
                    }
                    return RedirectToAction("Details", new { id = model.EnrollmentId });
                }
                else
                {
                    this.Warning("Kayıt bulunamadı !");
                }
            }
            else
            {
                this.Warning("Kayıt bulunamadı !");
            }
            return RedirectIndex();
        }



        /// <summary>
        /// Loads a running session for the current user. Only r equal to "start" proceeds; any
        /// other value is logged as a load warning and redirects to Index.
        /// </summary>
        [HttpGet]
        public IActionResult ESession(int EnrollmentId, int SessionId, string r = "start")
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            if (r == "start")
            {
                try
                {
                    var f = ExamSessionExtensions.ExamSessionFind(Db, CompanyId, UserId.Value, SessionId);
                    if (f != null)
                    {
                        f.Secured = Options.Secured;
                        // Whole seconds left until SEndDate, which can be negative. Status 0 loads
                        // whatever the time. A later status needs time left, or ESessionEnd is
                        // called with m "timeout", which gives end type 3.
                        f.DurationLeft = (int)(f.SEndDate - DateTime.Now).TotalSeconds;
                        if (f.Status == 0 || (f.Status > 0 && f.DurationLeft > 0))
                        {

                            f.Answers = ExamSessionExtensions.ExamSessionAnswers(Db, CompanyId, UserId.Value, f.SessionId.Value);
                            foreach (var t in f.Answers)
                            {
                                // Only questions with QuestionType below 6 have their choices
                                // shuffled, so their order can change on each load.
                                if (t.QuestionType < 6)
                                {
                                    t.Choices.Shuffle();
                                }
                            }
                            // AnswerLast is one past the highest answered AnswerIndex, capped at
                            // the answer count. With 20 answers and index 7 answered it is 8; with
                            // index 20 answered it would be 21 and is capped to 20.
                            if (f.Answers.Count(t => t.AnswerDate != null) > 0)
                            {
                                f.AnswerLast = f.Answers.Where(t => t.AnswerDate != null).Max(m => m.AnswerIndex) + 1;
                                if (f.AnswerLast > f.Answers.Count)
                                {
                                    f.AnswerLast = f.Answers.Count;
                                }
                            }
                            ExamLogger.SessionLog(new ESessionLog(sw, EnrollmentId, SessionId, null, 0, true, "session.load.success", "Oturum yüklendi", IP(), ClientAgent(), f.DurationLeft));
                            // QuestionsProgress above 1 renders ESession2, otherwise ESession1.
                            if (f.QuestionsProgress > 1)
                            {
                                return View("ESession2", f);
                            }
                            else
                            {
                                return View("ESession1", f);
                            }
                        }
                        else
                        {
                            return RedirectToAction("ESessionEnd", new { EnrollmentId = f.EnrollmentId, SessionId = f.SessionId, m = "timeout" });
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExamLogger.SessionLog(new ESessionLog(sw, EnrollmentId, SessionId, null, 0, true, "session.load.error", "Oturum açılırken hata oluştu", IP(), ClientAgent(), 0, ex));
                    Logger.LogError(ex, "Exam.ESession.Error");
                    this.Error("Sınavda beklenmedik hatalar oluştu ve sistem yöneticisine iletildi. Tekrar karşılaşmanız durumunda lütfen yetkililer iletişime geçin !");
                    return RedirectIndex("Home");
                }
            }
            else
            {
                ExamLogger.SessionLog(new ESessionLog(sw, EnrollmentId, SessionId, null, 0, false, "session.load.warning", "Oturum yüklenemedi !", IP(), ClientAgent()));
                Logger.LogWarning("Exam.ESession.Error:{0}-{1}", EnrollmentId, SessionId);
                this.Error("Sınavda beklenmedik hatalar oluştu ve sistem yöneticisine iletildi. Tekrar karşılaşmanız durumunda lütfen yetkililer iletişime geçin !");
                return RedirectIndex();
            }
            // Reached only when ExamSessionFind returns null.
            this.RecordNotFound();
            return RedirectIndex("Home");
        }
        /// <summary>
        /// Finish post. The session must match SessionId, EnrollmentId, ExamId and the current user
        /// and must not be deleted. A missing Exam counts as QuestionsProgress 1. Above 1, the
        /// session is ended here with end type 1 and its current Status, then Details opens.
        /// Otherwise the request goes to ESessionEnd with m "Confirm".
        /// </summary>
        [HttpPost]
        public IActionResult ESession(EnrollSession model)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            if (model != null)
            {
                var f = (from t in Db.ExamSession.AsNoTracking() where t.SessionId == model.SessionId && t.EnrollmentId == model.EnrollmentId && t.ExamId == model.ExamId && t.UserId == UserId && t.Deleted == false select new { t.SessionId, t.EnrollmentId, t.ExamId, QuestionsProgress = t.Exam != null ? t.Exam.QuestionsProgress : 1, t.Status }).FirstOrDefault();
                if (f != null)
                {
                    if (f.QuestionsProgress > 1)
                    {
                        ExamQuery.ExamSessionEnd(Db, f.ExamId, f.EnrollmentId, f.SessionId, true, 1, Options.ScoreLive, f.Status);

                        ExamLogger.SessionLog(new ESessionLog(sw, f.EnrollmentId, f.SessionId, null, 0, true, "session.end.success", "Oturum sonlandırıldı", IP(), ClientAgent()));

                        return RedirectToAction("Details", new { id = model.EnrollmentId });
                    }
                    else
                    {
                        sw.Stop();
                        return RedirectToAction("ESessionEnd", new { EnrollmentId = model.EnrollmentId, SessionId = model.SessionId, m = "Confirm" });
                    }
                }
                else
                {
                    sw.Stop();
                }
            }
            else
            {
                sw.Stop();
            }
            this.Warning("Oturum bulunamadı !");
            return RedirectIndex("Home");
        }

        /// <summary>
        /// Maps m to the end type: "timeend" gives 2, "timeout" gives 3, and anything else, such as
        /// "Confirm", gives 1. The session is ended only while Status is below 3, so a repeated
        /// call just returns to Details for the session.
        /// </summary>
        public IActionResult ESessionEnd(int EnrollmentId, int SessionId, string m)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            var f = ExamSessionExtensions.ExamSessionFind(Db, CompanyId, UserId.Value, SessionId);
            if (f != null)
            {
                if (f.SessionId != null)
                {
                    f.Mode = m;
                    if (f.SessionId != null)
                    {
                        if (f.ExamId != null)
                        {
                            byte ed = 1;
                            if(m== "timeend")
                            {
                                ed = 2;
                            }else if(m== "timeout")
                            {
                                ed = 3;
                            }
                            if (f.Status < 3)
                            {
                                ExamQuery.ExamSessionEnd(Db, f.ExamId.Value, f.EnrollmentId.Value, f.SessionId.Value, true, ed, Options.ScoreLive, f.Status);
                                ExamLogger.SessionLog(new ESessionLog(sw, f.EnrollmentId.Value, f.SessionId.Value, null, 0, true, "session.end.success", "Oturum sonlandırıldı :"+m, IP(), ClientAgent()));
                            }
                        }
                    }
                    sw.Stop();
                    return RedirectToAction("Details", new { id = f.EnrollmentId, sid = f.SessionId });
                }
            }
            sw.Stop();
            this.RecordNotFound();
            return RedirectIndex();
        }
        /// <summary>
        /// Ends the matched session with end type 1 and a status argument of 1 whatever the stored
        /// Status is. If nothing matches, nothing is ended, but the user still lands on Details
        /// with the posted ids.
        /// </summary>
        [HttpPost]
        public IActionResult ESessionEnd(EnrollSession model)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            if (model.SessionId != null)
            {
                if (model.ExamId != null)
                {
                    var f = (from t in Db.ExamSession.AsNoTracking() where t.SessionId == model.SessionId && t.EnrollmentId == model.EnrollmentId && t.ExamId == model.ExamId && t.UserId == UserId && t.Deleted == false select new { t.SessionId, t.EnrollmentId, t.ExamId }).FirstOrDefault();
                    if (f != null)
                    {
                        ExamQuery.ExamSessionEnd(Db, f.ExamId, f.EnrollmentId, f.SessionId, true, 1, Options.ScoreLive, 1);
                        ExamLogger.SessionLog(new ESessionLog(sw, f.EnrollmentId, f.SessionId, null, 0, true, "session.end.success", "Oturum sonlandırıldı", IP(), ClientAgent()));
                    }
                    else
                    {
                        sw.Stop();
                    }
                }
                else
                {
                    sw.Stop();
                }
            }
            else
            {
                sw.Stop();
            }
            return RedirectToAction("Details", new { id = model.EnrollmentId, sid = model.SessionId });
        }

        /// <summary>
        /// Returns the first User-Agent header value passed through SubstringX(4000, "..."), or
        /// "none" when the header is absent. Every session log entry uses it.
        /// </summary>
        public string ClientAgent()
        {
            string ua = "none";
            var ag = Request.Headers["User-Agent"];
            if (ag.Count > 0)
            {
                ua = ag[0].SubstringX(4000, "...");
            }
            return ua;
        }
    }
}
