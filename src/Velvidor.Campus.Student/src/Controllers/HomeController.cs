using Velvidor.Services;
using Velvidor.Services.Dashboard;
using Velvidor.Services.Search;

namespace Velvidor.Campus.Student.Controllers
{
    /// <summary>The student's home: the dashboard (course and exam lists) and HomeControllerBase's screens.</summary>
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
    public class HomeController : HomeControllerBase<HomeController>
    {
        public HomeController(WebServices<HomeController> services, IDashboardService dashboard, ISearchService search) : base(services, dashboard, search) { }

        public IActionResult Index() => View();
    }
}
