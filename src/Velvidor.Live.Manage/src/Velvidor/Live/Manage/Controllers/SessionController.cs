/*
 * Serves the admin and manager screens for live sessions. Index and IndexData list the current
 * company's sessions as a filterable table. Details adds live meeting data fetched from the
 * session's server. Add, End and Join create, end and join meetings through the server's API
 * client. Invitation lets an anonymous guest join by SessionKey, and Ended is a callback that
 * marks a session finished. Sessions and their logs live in LiveDb (Db), while lookup items and
 * BbbMeeting rows come from TDb, so Ended writes to both stores. Outcomes reach the user through
 * message helpers and redirects back to Index for the server.
 */
using AutoMapper;
using Velvidor.Live.Data;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Live.Models;
using Velvidor.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velvidor.Bbb;
using Velvidor.Live.Bbb;
using Velvidor.Live.Data.Entity;
using Velvidor.Bbb.ApiClient;
using Velvidor.Web;
using Velvidor.Diagnostics.Telemetry;
using Velvidor.Web.Mvc;
using Velvidor.Web.DataTable;
using Velvidor.Extensions.Multitenancy;
using Velvidor.Campus.Models;
using Velvidor.Data;

namespace Velvidor.Live.Manage.Controllers
{
    [Authorize(Roles = ("Admin,Manager"))]
    public class SessionController : BaseController<SessionController>
    {
        /// <summary>
        /// Second data context, used here for InfoItem lookups and BbbMeeting rows, alongside the
        /// Db passed to the base class.
        /// </summary>
        protected readonly TDb TDb;
        /// <summary>
        /// Tenant-resolved options; Value supplies the moderator password used by Join and the
        /// attendee password used by the invitation post.
        /// </summary>
        private ITenancyOptions<BbbOptions> Options;

        public SessionController(WebServices<SessionController> services, LiveDb db, TDb tdb, ITenancyOptions<BbbOptions> options) : base(services, db)
        {
            TDb = tdb;
            this.Options = options;
        }

        /// <summary>
        /// Renders the list page only; the rows are fetched later through IndexData. The status
        /// dropdown is built from the InfoItem rows with InfoId 521, using ItemKey as value and
        /// Value as text.
        /// </summary>
        public IActionResult Index(SessionIndex model)
        {
            model.Enabled = true;
            LoadFilters<SessionView>(model);

            model.StatusList = new SelectList(TDb.InfoItem.Where(t => t.InfoId == 521).ToList(), "ItemKey", "Value");
            return View(model);
        }

        [HttpPost]
        public IActionResult IndexData(SessionIndex model)
        {
            // Only sessions with Status below 4 are listed, and Ended sets Status to 4, so ended
            // sessions drop out of this list.
            var query = Db.Session.Where(t => t.CompanyId == CompanyId && t.Status < 4);

            // Counted before the filters below, so this is the unfiltered total of the company's
            // listed sessions, not the number of matching rows.
            var count = query.Count();

            #region filters

            if (model.ServerId.HasValue)
                query = query.Where(t => t.ServerId == model.ServerId.Value);

            if (model.Status.HasValue)
                query = query.Where(t => t.Status == model.Status.Value);

            if (model.DepartmentId.HasValue)
                query = query.Where(t => t.DepartmentId == model.DepartmentId.Value);

            if (model.UnitId.HasValue)
                query = query.Where(t => t.UnitId == model.UnitId.Value);

            if (model.CourseId.HasValue)
                query = query.Where(t => t.CourseId == model.CourseId.Value);

            // SearchBox matches either the session name or its course name; a null or empty box
            // leaves the query unfiltered.
            if (!string.IsNullOrEmpty(model.SearchBox))
                query = query.Where(e => e.SessionName.Contains(model.SearchBox) || e.Course.CourseName.Contains(model.SearchBox));

            #endregion

            // Projection to SessionView and the table output happen in ToTable, which receives the
            // request model and the unfiltered count.
            return query.ToTable<Session, SessionView>(this, model, count, enabled: true).ToResult();
        }

        [HttpGet]
        public async Task<IActionResult> Details(int id)
        {
            // Filtering by company as well as id means another company's session id projects to
            // null and ends in RecordNotFound.
            var query = Db.Session.Where(s => s.CompanyId == CompanyId && s.SessionId == id);
            var model = await this.ProjectAsync<SessionDetails>(query, null);
            if (model != null)
            {
                // ServerId.Value assumes the session has a server; the live meeting is then looked
                // up on that server by the session's ImportKey.
                var server = Db.ServerBase(model.ServerId.Value);
                var response = await server.Client().MeetingDetails(model.ImportKey);
                // On failure the view still renders with the stored session fields, Data stays
                // unset, and the response is shown as a message.
                if (response.Success)
                {
                    model.Data = response.Data;
                    if (model.Data.Attendees != null && model.Data.Attendees.Count > 0)
                    {
                        model.Data.Attendees = model.Data.Attendees.OrderByDescending(o => o.Role)
                            .OrderByDescending(o => o.HasVideo)
                            .OrderByDescending(o => o.HasJoinedVoice)
                            .ToList();
                    }
                }
                else
                    this.MessageResponse(response);
                return View(model);
            }

            RecordNotFound();

            return RedirectIndex();
        }

        [HttpGet]
        public async Task<IActionResult> Api(int id)
        {
            // Same company-scoped lookup as Details, projected to SessionApi; the view also gets
            // the InfoItem rows with InfoId 529.
            IQueryable<Session> query = Db.Session.Where(s => s.CompanyId == CompanyId && s.SessionId == id);
            var model = await this.ProjectAsync<SessionApi>(query, null);
            if (model != null)
            {
                model.Items = TDb.InfoItem.Where(t => t.InfoId == 529).ToList();

                return View(model);
            }

            RecordNotFound();

            return RedirectIndex();
        }

        [HttpGet]
        public IActionResult Add(int ServerId)
        {
            // The projection yields a model only if the server belongs to the current company. A
            // fresh GUID, lower-cased (36 characters with hyphens), is offered as the SessionKey,
            // which Add later sends as the meetingID.
            var query = Db.Server.Where(p => p.ServerId == ServerId && p.CompanyId == CompanyId).Select(p => new SessionAdd()
            {
                ServerId = p.ServerId,
                ServerName = p.Name,
                SessionKey = Guid.NewGuid().ToString().ToLower()
            });

            var model = query.FirstOrDefault();

            if (model != null)
            {
                return View(model);
            }

            MessageWarning("server.notfound", "Server not found!");

            // Unknown or foreign server: warn and go back to the list for the requested ServerId.
            return RedirectToAction("Index", "Session", new { ServerId });
        }

        [HttpPost]
        public async Task<IActionResult> Add(SessionAdd model)
        {
            if (ModelState.IsValid)
            {
                // Re-checked against the company on post because ServerId comes from the form;
                // Company is included because its name goes into the metadata.
                var server = Db.Server.Include("Company").FirstOrDefault(t => t.ServerId == model.ServerId && t.CompanyId == CompanyId);
                if (server != null)
                {
                    // Metadata sent with the create call: the company, a fixed course with id 0,
                    // the creating user, and the current local time formatted by the current
                    // culture.
                    Dictionary<string, string> metadatas = new Dictionary<string, string>();
                    metadatas.Add("meta_CompanyId", server.CompanyId.ToString());
                    metadatas.Add("meta_CompanyName", server.Company.CompanyName);

                    metadatas.Add("meta_CourseId", "0");
                    metadatas.Add("meta_CourseName", "Test");

                    metadatas.Add("meta_CUId", UserId.ToString());
                    metadatas.Add("meta_CUName", UserFullName);
                    metadatas.Add("meta_CDate", DateTime.Now.ToString());

                    var parameter = new Velvidor.Bbb.ApiClient.CreateParameter(metadatas)
                    {
                        meetingID = model.SessionKey,
                        name = model.Name,

                        moderatorPW = "tmp",
                        attendeePW = "tat",
                    };

                    var response = await server.ApiClient().MeetingCreate(parameter);
                    if (response.Success)
                    {
                        // Success returns to the list for this server; a failed create falls
                        // through and redisplays the form with the warning.
                        MessageSuccess(response.MessageKey, response.Message);

                        return RedirectToAction("Index", "Session", new { model.ServerId });
                    }
                    else
                        MessageWarning(response.MessageKey, response.Message);
                }
                else
                {
                    MessageWarning("server.notfound", "Server not found");
                }
            }

            // Reached on an invalid model, a missing server or a failed create, redisplaying the
            // posted values.
            return View(model);
        }

        [HttpGet]
        public async Task<IActionResult> End(int ServerId, string MeetingId)
        {
            // The client is resolved by ServerId, and the server must also belong to the company
            // before anything is ended. MeetingId is lower-cased to match the lower-case keys made
            // in Add.
            var client = Db.ApiClient(ServerId);
            if (client != null && Db.Server.Any(t => t.ServerId == ServerId && t.CompanyId == CompanyId))
            {
                var response = await client.MeetingEnd(MeetingId.ToLower());
                this.MessageResponse(response);

                return RedirectToAction("Index", "Session", new { ServerId });
            }

            MessageWarning("server.notfound", "Server not found!");

            return RedirectToAction("Index", "Session", new { ServerId });
        }

        public async Task<IActionResult> Join(int ServerId, string MeetingId)
        {
            var client = Db.ApiClient(ServerId);
            if (client != null && Db.Server.Any(t => t.ServerId == ServerId && t.CompanyId == CompanyId))
            {
                // Joins as the signed-in user, with the user id and the moderator password from
                // options. The browser is then redirected to the ResponseUri the client returns.
                var parameter = new JoinParameter
                {
                    meetingID = MeetingId.ToLower(),
                    fullName = UserFullName,
                    userID = UserId.ToString(),
                    redirect = "true",
                    password = Options.Value.ModeratorPW
                };

                var response = await client.JoinUrl(parameter);
                return Redirect(response.ResponseUri);
            }

            MessageWarning("server.notfound", "Server not found!");

            return RedirectToAction("Index", "Session");
        }

        [HttpGet]
        [AllowAnonymous]
        public IActionResult Invitation(Guid SessionKey)
        {
            // Anonymous lookup by SessionKey alone, with no company scope; the match is applied to
            // the projected SessionKey after Select.
            var invitation = Db.Session.Include(t => t.Course).Select(s => new SessionInvitation
            {
                SessionKey = s.SessionKey,
                ServerId = s.ServerId,
                SessionName = s.SessionName,
                CourseName = s.Course.CourseName,
                StartDate = s.StartDate,
                Duration = s.Duration
            }).FirstOrDefault(t => t.SessionKey == SessionKey);

            if (invitation == null)
                return NotFound();

            // The session is open from StartDate until StartDate plus Duration minutes, with the
            // start included and the end excluded. Example: start 10:00 and Duration 45 is
            // available from 10:00 through 10:44. At exactly 10:45 it is unavailable and neither
            // message is set, because the end is neither after nor before now.
            if (invitation.StartDate <= DateTime.Now && invitation.StartDate.AddMinutes(invitation.Duration) > DateTime.Now)
                invitation.Available = true;
            else
            {
                invitation.Available = false;
                // DateTime.Now is read again for each comparison. A start in the future gets the
                // not-started message, and an end in the past gets the other one.
                if (invitation.StartDate > DateTime.Now)
                    invitation.AvailableMessage = "Oturum henüz başlamadı !";
                else if (invitation.StartDate.AddMinutes(invitation.Duration) < DateTime.Now)
                    invitation.AvailableMessage = "Oturum tarihi geçti !";
            }

            return View(invitation);
        }

        [HttpPost]
        [AllowAnonymous]
        public async Task<IActionResult> Invitation(SessionInvitation invitation)
        {
            if (ModelState.IsValid)
            {
                // ServerId and SessionKey come from the posted form. The guest joins with the
                // attendee password under the entered FullName and without a userID.
                var client = Db.ApiClient(invitation.ServerId.Value);
                if (client != null)
                {
                    var parameter = new JoinParameter
                    {
                        meetingID = invitation.SessionKey.ToString().ToLower(),
                        fullName = invitation.FullName,
                        redirect = "true",
                        password = Options.Value.AttendeePW
                    };

                    var response = await client.JoinUrl(parameter);
                    return Redirect(response.ResponseUri);
                }

                // A missing client is reported against FullName, so the error appears beside the
                // name field.
                ModelState.AddModelError("FullName", "Server not found!");
            }

            return View(invitation);
        }

        [HttpGet]
        [AllowAnonymous]
        public IActionResult Ended(Guid SessionKey, int MeetingId)
        {
            // Anonymous callback that always returns 200 OK, even when nothing matches or an
            // exception is thrown; any exception is only logged.
            try
            {
                var session = Db.Session.Include(t => t.Course).FirstOrDefault(t => t.SessionKey == SessionKey);
                // The Status < 4 guard makes repeat calls harmless: only the first one marks the
                // session ended and writes a log entry.
                if(session != null && session.Status < 4)
                {
                    session.Status = 4; // ENDED
                    // Status is saved before the log is added, so a failure while saving the log
                    // leaves the session ended with no log row.
                    Db.SaveChanges();

                    var log = new SessionLog()
                    {
                        CompanyId = CompanyId,
                        LogDate = DateTime.Now,
                        LogData = session.ImportKey,
                        LogType = "Session.Ended",
                        LogDesc = "Tamamlandı",
                        SessionId = session.SessionId,
                    };
                    Db.SessionLog.Add(log);
                    Db.SaveChanges();
                }

                // The matching BbbMeeting in TDb is updated on its own, even when no session was
                // found in LiveDb, and each store is saved separately.
                var meeting = TDb.BbbMeeting.FirstOrDefault(t => t.VClassKey == SessionKey);
                if(meeting != null && meeting.Status < 4)
                {
                    meeting.Status = 4;
                    TDb.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Session.Ended");
            }

            return Ok();
        }
    }
}
