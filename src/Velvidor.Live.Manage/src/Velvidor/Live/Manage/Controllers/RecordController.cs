/*
 * Lists and shows recorded sessions of the current company, meaning Session rows whose Status is
 * above 3. Index builds the filter page and IndexData answers its posted filters with table rows.
 * The per-record actions each project one company-scoped session into their own view model, and
 * some attach InfoItem rows from TDb. Ready is an anonymous callback that sets both the Session
 * and the matching BbbMeeting to Status 8 and fills in the class playback URL.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Data;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Live.Models;
using Velvidor.Services;

namespace Velvidor.Live.Manage.Controllers;

[Authorize(Roles = "Admin,Manager")]
public class RecordController : BaseController<RecordController>
{
    /// <summary>
    /// Second database context; it supplies the InfoItem lookup rows and the BbbMeeting records
    /// used by Ready.
    /// </summary>
    protected readonly TDb TDb;

    public RecordController(WebServices<RecordController> services, LiveDb db,TDb tdb) : base(services, db)
    {
        TDb = tdb;
    }

    public IActionResult Index(RecordIndex model)
    {
        // Enabled is set before LoadFilters runs. The status dropdown below is filled from
        // InfoItem rows with InfoId 521, using ItemKey as the option value and Value as its text.
        model.Enabled = true;
        LoadFilters(model);

        // Status
        model.StatusList = new SelectList(TDb.InfoItem.Where(t => t.InfoId == 521).ToList(), "ItemKey", "Value");

        return View(model);
    }

    [HttpPost]
    public IActionResult IndexData(RecordIndex model)
    {

        var predicate = Db.Session.Where(t => t.CompanyId == CompanyId && t.Status > 3);

        // Counted before the optional filters, so it is the company's whole total. For example,
        // 120 sessions with a ServerId filter that leaves 15 still pass 120 here.
        int totalResultsCount = predicate.Count();

        // A null filter adds nothing, and each set filter adds one more AND condition.
        if (model.ServerId != null) predicate = predicate.Where(t => t.ServerId == model.ServerId.Value);
        if (model.Status != null) predicate = predicate.Where(t => t.Status == model.Status.Value);
        if (model.DepartmentId != null) predicate = predicate.Where(t => t.DepartmentId == model.DepartmentId.Value);
        if (model.UnitId != null) predicate = predicate.Where(t => t.UnitId == model.UnitId.Value);
        if (model.CourseId != null) predicate = predicate.Where(t => t.CourseId == model.CourseId.Value);

        if (!string.IsNullOrEmpty(model.SearchBox))
        {
            // The search text matches when it appears in the session name or in the name of the
            // linked course.
            predicate = predicate.Where(e => e.SessionName.Contains(model.SearchBox)
                                             || e.Course.CourseName.Contains(model.SearchBox));
        }

        return this.ToTable<Session, SessionView>(predicate, model, totalResultsCount, true).ToResult();
    }


    [HttpGet]
    public async Task<IActionResult> Details(int id)
    {
        // Every lookup also matches CompanyId, so an id that belongs to another company gives null
        // and leads to NotFoundIndex.
        var q = Db.Session.Where(s => s.CompanyId == CompanyId && s.SessionId == id);
        var model = await this.ProjectAsync<RecordDetails>(q);
        if (model != null)
        {
            // Logs are loaded only once the session is found, and they are not ordered.
            model.Logs = Db.SessionLog
                .Where(t => t.SessionId == model.SessionId)
                .ToList();

            return View(model);
        }

        return this.NotFoundIndex();
    }


    /// <summary>
    /// Open to anonymous callers, yet it uses the same company-scoped lookup and RecordPlay model
    /// as Preview, which needs the Admin or Manager role.
    /// </summary>
    [HttpGet]
    [AllowAnonymous]
    public async Task<IActionResult> Play(int id)
    {
        var q = Db.Session.Where(s => s.CompanyId == CompanyId && s.SessionId == id);
        var model = await this.ProjectAsync<RecordPlay>(q);
        if (model != null)
        {
            return View(model);
        }

        return this.NotFoundIndex();
    }

    [HttpGet]
    public async Task<IActionResult> Preview(int id)
    {
        var q = Db.Session.Where(s => s.CompanyId == CompanyId && s.SessionId == id);
        var model = await this.ProjectAsync<RecordPlay>(q);
        if (model != null)
        {
            return View(model);
        }

        return this.NotFoundIndex();
    }


    [HttpGet]
    public async Task<IActionResult> Api(int id)
    {
        var q = Db.Session.Where(s => s.CompanyId == CompanyId && s.SessionId == id);
        var model = await this.ProjectAsync<RecordApi>(q);
        if (model != null)
        {
            // Api, ApiMate and Commands differ only in their projection type and in the InfoId of
            // the InfoItem list they attach: 526, 524 and 525.
            model.Items = TDb.InfoItem.Where(t => t.InfoId == 526).ToList();
            return View(model);
        }

        return this.NotFoundIndex();
    }

    [HttpGet]
    public async Task<IActionResult> ApiMate(int id)
    {
        var q = Db.Session.Where(s => s.CompanyId == CompanyId && s.SessionId == id);
        var model = await this.ProjectAsync<RecordApiMate>(q);
        if (model != null)
        {
            model.Items = TDb.InfoItem.Where(t => t.InfoId == 524).ToList();
            return View(model);
        }

        return this.NotFoundIndex();
    }


    [HttpGet]
    public async Task<IActionResult> Commands(int id)
    {
        var q = Db.Session.Where(s => s.CompanyId == CompanyId && s.SessionId == id);
        var model = await this.ProjectAsync<RecordCommands>(q);
        if (model != null)
        {
            model.Items = TDb.InfoItem.Where(t =>t.InfoId == 525).ToList();
            return View(model);
        }

        return this.NotFoundIndex();

    }


    /// <summary>
    /// The recording is found by SessionKey, which is matched against both Session.SessionKey and
    /// BbbMeeting.VClassKey. The action always returns 200 OK, even when nothing matches.
    /// </summary>
    [HttpGet]
    [AllowAnonymous]
    public IActionResult Ready(Guid SessionKey, int MeetingId)
    {
        try
        {
            var session = Db.Session.Include(i=>i.Course)
                .FirstOrDefault(t =>t.SessionKey == SessionKey);

            // The Status 8 check makes a repeated call do nothing, so no second log is written.
            // The status is saved before the log is added, so a failed log insert leaves the
            // status at 8.
            if (session != null && session.Status != 8)//Oynatmaya Hazır
            {
                session.Status = 8;
                Db.SaveChanges();

                // The log takes the controller's CompanyId rather than the session's own.
                var sessionLog = new SessionLog
                {
                    CompanyId = CompanyId,
                    LogDate = DateTime.Now,
                    LogData = session.ImportKey,
                    LogType = "Record.Ready",
                    LogDesc = "Yayınlandı",
                    SessionId = session.SessionId
                };
                Db.SessionLog.Add(sessionLog);
                Db.SaveChanges();  
            }

            // The meeting is handled apart from the session, so either one can be updated when the
            // other is absent. VClass and Provider are included because they are read below.
            var meeting = TDb.BbbMeeting.Include( i=>i.VClass).Include(i=>i.Provider)
                .FirstOrDefault(t => t.VClassKey == SessionKey);

            if (meeting != null && meeting.Status != 8)
            {
                meeting.Status = 8;
                TDb.SaveChanges();

                // The URL is rebuilt only when it is empty or VClass is not at Status 3. For
                // example, Provider.Url P and MeetingId M give
                // P/playback/presentation/2.0/playback.html?meetingId=M.
                if (String.IsNullOrEmpty(meeting.VClass.Url) || meeting.VClass.Status != 3)
                {
                    var mask = "{0}/playback/presentation/2.0/playback.html?meetingId={1}";
                    meeting.VClass.Status = 3;
                    meeting.VClass.Url = string.Format(mask, meeting.Provider.Url, meeting.MeetingId);
                    TDb.SaveChanges();
                }
            }
        }
        catch (Exception e)
        {
            // The exception is logged and not rethrown, so any changes saved before it stay in
            // place.
            Logger.LogError(e,"Record.Ready");
        }

        return Ok();
    }


}
