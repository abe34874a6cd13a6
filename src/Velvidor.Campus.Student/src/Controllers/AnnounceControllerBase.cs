/*
 * A generic base for announcement controllers. It keeps the IAnnounceService passed in by the
 * derived controller. Its List action lets the service fill the model in place, then renders the
 * default view with that same model.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.Services;
using Velvidor.Services.Announces;

namespace Velvidor.Controllers
{
    /// <summary>Announcement pages over IAnnounceService; apps override List to pick their view.</summary>
    public abstract class AnnounceControllerBase<T> : TController<T> where T : Controller
    {
        public readonly IAnnounceService Service;

        public AnnounceControllerBase(WebServices<T> services, IAnnounceService service) : base(services)
        {
            Service = service;
        }

        public virtual IActionResult List(AnnounceList model)
        {
            Service.List(model);
            return View(model);
        }
    }
}
