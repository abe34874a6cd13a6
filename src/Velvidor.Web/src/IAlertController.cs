/*
 * Exposes a controller's temp data, view bag and action redirects, so other code can reach them
 * through this interface.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

namespace Velvidor;


public interface IAlertController
{
    ITempDataDictionary TempData { get; set; }
    object ViewBag { get; }
    RedirectToActionResult RedirectToAction(string actionName);
    RedirectToActionResult RedirectToAction(string actionName, object routeValues);
}
