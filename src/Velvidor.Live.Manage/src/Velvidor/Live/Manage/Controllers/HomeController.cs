/*
 * Drives the management home page, a public live statistics feed, manual runs of hub background
 * services, and the JSON lists behind the cascading dropdowns. Any signed-in user reaches the
 * controller, but Index redirects anyone outside the Admin and Manager roles to App.Authority. Hub
 * services are picked once, at construction, from the registered hosted services, and RunService
 * looks one up by Name. Every database query except LiveData is limited to the current CompanyId.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Velvidor.Live.Data;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Live.Models;
using Velvidor.Services;
using Velvidor.Services.Dashboard;
using Velvidor.Services.Search;

namespace Velvidor.Live.Manage.Controllers
{
    [Authorize]
    public class HomeController : HomeControllerBase<HomeController>
    {
        LiveDb Db;
        IEnumerable<IHubService> HubServices;
        public HomeController(LiveDb db, WebServices<HomeController> services, IEnumerable<IHostedService> hostedServices, IDashboardService dashboard, ISearchService search) : base(services, dashboard, search)
        {
            Db = db;
            // Only hosted services that also implement IHubService are kept. They are copied into
            // a list so later lookups do not enumerate the injected sequence again.
            HubServices = hostedServices.OfType<IHubService>().ToList();
        }

        public IActionResult Test()
        {
            return View();
        }

        public IActionResult Index()
        {
            if (!User.IsInRoles("Admin", "Manager")) return new RedirectResult(App.Authority);
            var model = new HomeIndex();
            // Takes the ten newest log entries by LogDate and projects them to SessionLogView with
            // a null second argument.
            var logs = Db.SessionLog.Where(t => t.CompanyId == CompanyId).OrderByDescending(o => o.LogDate).Take(10);
            model.Logs = this.ProjectTo<SessionLogView>(logs, null).ToList();
            return View(model);
        }

        public async System.Threading.Tasks.Task<IActionResult> RunService(string service)
        {
            // An unknown name matches nothing, so no service runs and the response is still 200
            // OK.
            var srv = HubServices.FirstOrDefault(t => t.Name == service);
            if (srv != null)
                await srv.RunAsync();
            return await System.Threading.Tasks.Task.FromResult(Ok());
        }

        [HttpGet]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<StatsModel> LiveData()
        {
            try
            {
                // One StatsModel is projected per company, and only the first row is returned;
                // when there are no companies, FirstOrDefaultAsync yields null. RecordCount uses
                // non-deleted sessions with Status above 1. SessionCount and every summed
                // SessionStats field use non-deleted sessions with Status equal to 3.
                return await Db.Company
                .Select(c => new StatsModel()
                {
                    ServerCount = c.Server.Count(s => s.Enable.Value),
                    RoomCount = c.Room.Count(r => !r.Deleted && r.Enable.Value),
                    MeetingCount = c.Meeting.Count(t => !t.Deleted),
                    RecordCount = c.Session.Count(t => !t.Deleted && t.Status > 1),
                    SessionCount = c.Session.Count(t => !t.Deleted && t.Status == 3),
                    ModeratorsCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ModeratorsCount),
                    ListenerCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ListenerCount),
                    ViewerCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ViewerCount),
                    CamCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.CamCount),
                    ScreenCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ScreenCount),
                    VoiceCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.VoiceCount),
                    PresentationCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.PresentationCount),
                    PollCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.PollCount),
                    MessageCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.MessageCount),
                    MediaCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.MediaCount),
                }).FirstOrDefaultAsync();
            }
            catch (Exception e)
            {
                Logger.LogError(e, "livedata.error");
            }
            // This is reached only when the query throws. The error has been logged, and a
            // StatsModel with default values is returned, so the caller never sees the exception.
            return new StatsModel();
        }

        public IActionResult DepartmentList(int id)
        {
            var r = Db.Department.Where(t => t.CompanyId == CompanyId && t.Enable.Value);
            return Json(new SelectList(r.ToList(), "DepartmentId", "DepartmentName"));
        }
        public IActionResult UnitList(int id)
        {
            // Returns the enabled units of the given department as a SelectList serialized to
            // JSON, with UnitId as the value and UnitName as the text.
            var r = Db.Unit.Where(t => t.CompanyId == CompanyId && t.DepartmentId == id && t.Enable.Value);
            return Json(new SelectList(r.ToList(), "UnitId", "UnitName"));
        }
        public IActionResult CourseList(int id)
        {
            var r = Db.Course.Where(t => t.CompanyId == CompanyId && t.UnitId == id && t.Enable);
            return Json(new SelectList(r.ToList(), "CourseId", "CourseName"));
        }
    }
}
