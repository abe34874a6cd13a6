/*
 * Lists announcements for students. Each action passes its AnnounceList model to
 * IAnnounceService.List, which fills it in place, and then renders it. List overrides the base
 * action and uses the Index view, so both actions show the same page.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Controllers;
using Velvidor.Data;
using Velvidor.Extensions.Multitenancy;
using Velvidor.Services;
using Velvidor.Services.Announces;

namespace Velvidor.Campus.Student.Controllers
{
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
    public class AnnounceController : AnnounceControllerBase<AnnounceController>
    {
        public AnnounceController(WebServices<AnnounceController> services,IAnnounceService service) : base(services,service)
        {
        }

        public override IActionResult List(AnnounceList model)
        {
            Service.List(model);

            return View("Index", model);
        }

        public IActionResult Index(AnnounceList model)
        {
            Service.List(model);

            return View(model);
        }
    }
}
