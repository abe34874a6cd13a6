/*
 * Lets a signed-in user enroll in a content item, opens its player page, and records how much of
 * the media they watched. When the tenant's Tracking option is on, Details opens a content session
 * and puts its Guid into the view. The player then posts that Guid to PlayStart, to PlaySet
 * repeatedly, and finally to PlayEnd. Two dictionaries held in the HTTP session carry state
 * between these posts. EnrollmentPlay keeps each session's finished segments and its duration.
 * SessionPlay keeps the segment currently being watched. PlaySet and PlayEnd read
 * EnrollmentPlay[id], so Details or PlayStart must have filled it first.
 */
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Velvidor.Campus.Models;
using Velvidor.Campus.Student.Models;
using Velvidor.Campus.Student.Queries;
using Velvidor.Campus.Student.ViewModels;
using Velvidor.Extensions.Multitenancy;
using Velvidor.Platform.Data.Exceptions;
using Velvidor.Services;
using Velvidor.Data;
using System;
using System.Collections.Generic;

namespace Velvidor.Campus.Student.Controllers
{
    /// <summary>
    /// Every action in this controller is open to any of the listed roles; none narrows it further.
    /// </summary>
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
    public class ContentController : BaseController<ContentController>
    {
        /// <summary>
        /// Tenant-specific content options; Value.Tracking decides whether any playback is recorded
        /// at all.
        /// </summary>
        private ITenancyOptions<ContentOptions> Options;
        public ContentController(WebServices<ContentController> services, TDb db, ITenancyOptions<ModuleOptions> modules, ITenancyOptions<ContentOptions> options) : base(services, db, modules)
        {
            Options = options;
        }

        /// <summary>
        /// ContentEnroll returns the enrolled content id, or null on failure. On null the user goes
        /// back to the course page, where ceid is used as the course route id and GroupId is passed
        /// through unchanged.
        /// </summary>
        public ActionResult Enroll(int id, int ceid, int GroupId)
        {
            var result = ContentQuery.ContentEnroll(Db, id, UserId.Value, ceid);

            if (result.HasValue)
            {
                return RedirectToAction(nameof(Details), new { id = result, GroupId });
            }
            RecordNotFound();
            return RedirectToAction(nameof(CourseController.Details), "Course", new { id = ceid, GroupId });
        }

        public ActionResult Details(int id)
        {
            var item = ContentQuery.ContentDetails(Db, id, UserId.Value);
            if (item != null)
            {
                //contentAttempt
                if (item.AttCount == 0)
                {
                    // A first attempt is recorded only when the user has none yet, so revisiting
                    // the page does not add attempts.
                    ContentQuery.ContentAttempt(Db, id, UserId.Value, item);
                }
                if (Options.Value.Tracking)
                {
                    //session
                    var session = ContentQuery.ContentSessionAttempt(Db, item.ContentId.Value, item.EnrollmentId, UserId.Value, HttpContext.Session.Id);
                    session.EndDate = DateTime.Now;
                    // Segments already stored as JSON in PlayData are loaded back into the session
                    // dictionary, so totals built by later PlaySet calls include earlier viewing.
                    if (session.PlayData != null && session.PlayData != "")
                    {
                        var plays = JsonConvert.DeserializeObject<List<Models.SessionPlay>>(session.PlayData);
                        if (EnrollmentPlay.ContainsKey(session.SessionId))
                        {
                            EnrollmentPlay[session.SessionId].Plays = plays;
                        }
                        else
                        {
                            // Duration copied here is the divisor PlaySet later uses for
                            // ScorePercent.
                            EnrollmentPlay.Add(session.SessionId, new EnrollmentPlay
                            {
                                Plays = plays,
                                EnrollmentId = id,
                                SessionId = session.SessionId,
                                Duration = item.Duration
                            });
                        }
                    }
                    // The view needs SessionId so the player can post it back as the id of
                    // PlayStart, PlaySet and PlayEnd.
                    item.SessionId = session.SessionId;
                }
                item.Contents = ContentQuery.StudentContents(Db, UserId.Value, item.CourseId, item.GroupId, item.CEId, item.TermWeekly, item.TermWeek);
                return View(item);
            }
            RecordNotFound();
            return RedirectIndex("Home");
        }

        /// <summary>
        /// Creates an empty dictionary under the "EnrollmentPlay" session key on first use, then
        /// reads it from the session service on every access. Methods that change it take a local
        /// reference and write it back afterwards.
        /// </summary>
        public Dictionary<Guid, EnrollmentPlay> EnrollmentPlay
        {
            get
            {
                if (!Services.SessionService.Exists("EnrollmentPlay"))
                {
                    Services.SessionService.Set("EnrollmentPlay", new Dictionary<Guid, EnrollmentPlay>());
                }
                return Services.SessionService.Get<Dictionary<Guid, EnrollmentPlay>>("EnrollmentPlay");
            }
        }

        /// <summary>
        /// Holds the open segment (start and last position) per content-session Guid, stored under
        /// the "SessionPlay" key and created empty on first use.
        /// </summary>
        public Dictionary<Guid, SessionPlay> SessionPlay
        {
            get
            {
                if (!Services.SessionService.Exists("SessionPlay"))
                {
                    Services.SessionService.Set("SessionPlay", new Dictionary<Guid, SessionPlay>());
                }
                return Services.SessionService.Get<Dictionary<Guid, SessionPlay>>("SessionPlay");
            }
        }

        /// <summary>
        /// Inserts or replaces the entry for id, then stores the whole dictionary again under the
        /// same key.
        /// </summary>
        public void EnrollmentSet(Guid id, EnrollmentPlay e)
        {
            var dict = EnrollmentPlay;
            if (dict.ContainsKey(id))
            {
                dict[id] = e;
            }
            else
            {
                dict.Add(id, e);
            }

            Services.SessionService.Set("EnrollmentPlay", dict);
        }
        /// <summary>
        /// Appends a finished segment to the session's Plays; when id has no entry nothing is
        /// added, but the dictionary is still written back.
        /// </summary>
        public void EnrollmentSessionPlay(Guid id, SessionPlay session)
        {
            var dict = EnrollmentPlay;
            if (dict.ContainsKey(id))
            {
                dict[id].Plays.Add(session);
            }
            Services.SessionService.Set("EnrollmentPlay", dict);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so callers check ContainsKey before calling
        /// this.
        /// </summary>
        public void SessionAdd(Guid id, SessionPlay e)
        {
            var dict = SessionPlay;
            dict.Add(id, e);

            Services.SessionService.Set("SessionPlay", dict);
        }

        /// <summary>
        /// The indexer inserts or overwrites, so this works whether or not id is already present.
        /// </summary>
        public void SessionSet(Guid id, SessionPlay play)
        {
            var dict = SessionPlay;
            dict[id] = play;
            Services.SessionService.Set("SessionPlay", dict);
        }

        /// <summary>
        /// Called when playback starts or resumes at position start. It keeps the current segment
        /// going or closes it and opens a new one.
        /// </summary>
        [HttpPost]
        public JsonResult PlayStart(Guid id, decimal? duration, decimal? start)
        {
            // The largest forward jump, in position units, that still counts as continuing the
            // same segment.
            int ss = 10;
            if (Options.Value.Tracking)
            {
                int pduration = (int)duration;
                try
                {
                    // Refreshes the entry with the latest duration but keeps any existing Plays
                    // list.
                    EnrollmentSet(id, new EnrollmentPlay
                    {
                        Plays = EnrollmentPlay.ContainsKey(id) ? EnrollmentPlay[id].Plays : new List<SessionPlay>(),
                        SessionId = id,
                        Duration = (int)duration.Value
                    });
                    if (SessionPlay.ContainsKey(id))
                    {
                        var p = SessionPlay[id];
                        // Example: LastPos 40 and start 45 is a jump of 5, which is within 10, so
                        // the segment continues. A start of 60, or any start at or before 40,
                        // closes the segment into Plays and opens a new one at the new start.
                        if (start > p.LastPos && (start - p.LastPos) <= ss)
                        {
                            p.Lasttime = DateTime.Now;

                        }
                        else
                        {
                            //enrollment
                            EnrollmentSessionPlay(id, p);
                            //yeni
                            p = new SessionPlay(start.Value);
                            SessionSet(id, p);
                        }
                    }
                    else
                    {
                        // First start for this session, so a fresh segment opens at start.
                        SessionAdd(id, new SessionPlay(start.Value));
                    }

                }
                catch (Exception e)
                {
                    // Any failure, including a missing duration or start, returns sonuc false with
                    // the exception text.
                    return Json(new { sonuc = false, message = e.Message });
                }
            }
            return Json(new { sonuc = true, message = "" });
        }
        /// <summary>
        /// Periodic position report. It updates the open segment and recomputes session and
        /// enrollment totals in the database.
        /// </summary>
        [HttpPost]
        public JsonResult PlaySet(Guid id, string pos)
        {
            string mesaj = "";
            if (Options.Value.Tracking)
            {
                try
                {
                    if (pos != null && pos != "")
                    {
                        // Convert.ToDecimal uses the current culture, so the dot is swapped for a
                        // comma. Convert.ToInt32 then rounds, for example "12.7" becomes 13.
                        pos = pos.Replace(".", ",");
                        var position = Convert.ToInt32(Convert.ToDecimal(pos));
                        var p = new SessionPlay();
                        // With no open segment yet, a new one starts at the reported position.
                        if (!SessionPlay.ContainsKey(id))
                        {
                            p.StartPos = position;
                            p.StartTime = DateTime.Now;
                            SessionAdd(id, p);
                        }
                        else p = SessionPlay[id];
                        p.Lasttime = DateTime.Now;
                        p.LastPos = position;
                        // A backward seek below the segment start is clamped, so the segment adds
                        // zero rather than a negative amount.
                        if (p.LastPos < p.StartPos) p.LastPos = p.StartPos;
                        // When no content session row has this Guid, nothing is saved and the
                        // message stays empty.
                        var session = Db.ContentSession.Find(id);
                        if (session != null)
                        {
                            session.PlayLast = p.LastPos;
                            var plays = new List<SessionPlay>();
                            // Throws if EnrollmentPlay has no entry for id; the catch turns that
                            // into the message.
                            plays.AddRange(EnrollmentPlay[id].Plays);
                            plays.Add(p);
                            // Example: finished segments 0–40 and 60–80 plus an open segment
                            // 100–130 give 40 + 20 + 30 = 90.
                            var total = plays.Sum(t => t.LastPos - t.StartPos);
                            var nPlayData = JsonConvert.SerializeObject(plays);
                            session.PlayData = nPlayData;
                            session.PlayTotal = total;
                            // PlayTime only ever grows, keeping the furthest position reached.
                            if (session.PlayTime < p.LastPos)
                            {
                                session.PlayTime = p.LastPos;
                            }
                            var enrollment = Db.ContentEnrollment.Find(session.EnrollmentId);
                            enrollment.PlayLast = p.LastPos;
                            // The enrollment total is the sum of PlayTotal over all of its content
                            // sessions.
                            enrollment.PlayTotal = enrollment.ContentSession.Sum(t => t.PlayTotal);

                            if (enrollment.PlayTime < p.LastPos)
                            {
                                enrollment.PlayTime = p.LastPos;
                                enrollment.Score = enrollment.PlayTime;
                                var duration = EnrollmentPlay[id].Duration;
                                if (duration.HasValue)
                                {
                                    if (duration > 0)
                                    {
                                        // Example: PlayTime 90 with Duration 120 gives 9000 / 120
                                        // = 75. A null or zero duration leaves ScorePercent
                                        // unchanged.
                                        enrollment.ScorePercent = (enrollment.PlayTime * 100) / EnrollmentPlay[id].Duration.Value;
                                    }
                                }
                            }
                            Db.SaveChanges();
                            mesaj = "OK:" + pos;
                        }
                    }
                    else
                    {
                        if (!SessionPlay.ContainsKey(id)) { mesaj = "Oturum bulunamadı : " + id.ToString(); }
                        if (pos == null || pos == "") { mesaj = "Pozisyon okunamadı : " + pos; }
                    }
                }
                catch (Exception e)
                {
                    mesaj = "Hata Oluştu : " + e.Message;
                }
            }
            // sonuc is always true here; failures appear only in message.
            return Json(new { sonuc = true, message = mesaj });
        }


        /// <summary>
        /// Final report at the end of playback. It closes the session figures and marks the
        /// enrollment completed.
        /// </summary>
        [HttpPost]
        public JsonResult PlayEnd(Guid id, decimal duration, string end)
        {
            string mesaj = "ok:" + end;
            bool sonuc = true;
            if (Options.Value.Tracking)
            {
                try
                {
                    // Same culture handling as PlaySet; a null end throws and is caught below.
                    end = end.Replace(".", ",");
                    var position = Convert.ToInt32(Convert.ToDecimal(end));
                    if (SessionPlay.ContainsKey(id))
                    {
                        var p = SessionPlay[id];
                        p.LastPos = position;
                        p.Lasttime = DateTime.Now;

                        var session = Db.ContentSession.Find(id);
                        if (session != null)
                        {
                            var plays = new List<SessionPlay>();
                            plays.AddRange(EnrollmentPlay[id].Plays);
                            plays.Add(p);
                            var totalx = plays.Sum(t => t.LastPos - t.StartPos);
                            var nPlayData = JsonConvert.SerializeObject(plays);
                            session.PlayData = nPlayData;
                            session.PlayTotal = totalx;
                            // PlayTime becomes the span covered: segments 0–40 and 60–100 give 100
                            // − 0 = 100, while PlayTotal from the sum above is 80.
                            var x1 = plays.Min(t => t.StartPos);
                            var x2 = plays.Max(t => t.LastPos);
                            session.PlayTime = x2 - x1;
                            // Both last positions reset to 0, so a later visit starts from the
                            // beginning.
                            session.PlayLast = 0;
                            var enrollment = Db.ContentEnrollment.Find(session.EnrollmentId);
                            enrollment.PlayLast = 0;
                            // Completion and a 100 percent score are set whatever position was
                            // reached.
                            enrollment.Status = (byte)ContentEnrollmentStatusConstants.Completed;
                            enrollment.PlayTime = position;
                            enrollment.Score = enrollment.PlayTime;
                            enrollment.PlayTotal = enrollment.ContentSession.Sum(t => t.PlayTotal);
                            // Keeps PlayTotal at least as large as PlayTime.
                            if (enrollment.PlayTime > enrollment.PlayTotal) enrollment.PlayTotal = enrollment.PlayTime;
                            enrollment.ScorePercent = 100;
                            Db.SaveChanges();
                        }
                        else
                        {
                            // sonuc is false when the session row, the open segment or the parsing
                            // fails.
                            sonuc = false;
                            mesaj = "Oturum veritabanında bulunamadı";
                        }
                    }
                    else
                    {
                        sonuc = false;
                        mesaj = "Oturum yok";
                    }
                }
                catch (Exception e)
                {
                    sonuc = false;
                    mesaj = e.Message;
                }
            }
            return Json(new { sonuc, message = mesaj });
        }
    }
}
