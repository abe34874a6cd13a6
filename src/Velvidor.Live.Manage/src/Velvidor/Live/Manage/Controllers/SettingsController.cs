/*
 * Shows the settings page to admins and managers; both the GET and the POST routed as Index only
 * echo the bound SettingsIndex model back into the view, reading or saving nothing.
 */
using Velvidor.Live.Data;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Web.Mvc;

namespace Velvidor.Live.Manage.Controllers
{
    [Authorize(Roles = ("Admin,Manager"))]
    public class SettingsController : BaseController<SettingsController>
    {
        public SettingsController(WebServices<SettingsController> services, LiveDb db) : base(services, db)
        {
        }

        public IActionResult Index(SettingsIndex model)
        {
            return View(model);
        }

        [HttpPost("Index")]
        public IActionResult IndexPost(SettingsIndex model)
        {
            return View(model);
        }
    }
}
