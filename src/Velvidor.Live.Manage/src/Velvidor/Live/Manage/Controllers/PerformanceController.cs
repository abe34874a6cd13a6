/*
 * Serves the performance index page to the Admin and Manager roles by building a fresh
 * PerformanceIndex with no data loaded and passing it straight to the view.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Live.Data;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Services;

namespace Velvidor.Live.Manage.Controllers;

[Authorize(Roles = "Admin,Manager")]
public class PerformanceController : TController<PerformanceController>
{
    private LiveDb Db;
    public PerformanceController(WebServices<PerformanceController> services, LiveDb db) : base(services)
    {
        Db = db;
    }

    public IActionResult Index()
    {
        var model = new PerformanceIndex();
        return View(model);
    }


}
