/*
 * Adds shared MVC actions to the home controller: language switching, error pages, claim
 * inspection, session and cache clearing, saved searches and options reloads. Each action reads
 * the per-request user, session and cache through the inherited TController services. The
 * dashboard and search services are injected here and kept in public fields. Most actions end by
 * redirecting back to an Index action, so the side effect happens before the page is rendered
 * again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Velvidor.Extensions.Localization;
using Velvidor.Services.Context;
using Velvidor.Services.Dashboard;
using Velvidor.Services.Search;
using Velvidor.ViewModels;
using Velvidor.Web;
using AutoMapper;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Serilog.Context;
using Velvidor.Caching;
using Velvidor.Extensions.Caching.Abstractions;
using Velvidor.Services;

namespace Velvidor
{
    /// <summary>
    /// Typed variant that forwards its arguments to the non-generic base; T is constrained to
    /// Controller.
    /// </summary>
    public abstract class HomeControllerBase<T> : HomeControllerBase where T:Controller
    {
        public HomeControllerBase(WebServices<T> services, IDashboardService dashboard, ISearchService searchService)
            : base(services, dashboard, searchService)
        {
            
        }
    }
    
    public abstract class HomeControllerBase : TController
    {
        public IDashboardService Dashboard;
        
        public ISearchService SearchService;

        public HomeControllerBase(WebServices services, IDashboardService dashboard, ISearchService searchService) 
            : base(services)
        {
            Dashboard = dashboard;
            SearchService = searchService;
        }

        /// <summary>
        /// Stores the language id on the user principal, then writes the culture cookie that
        /// CookieRequestCultureProvider reads on later requests, kept for one year. Only a
        /// non-empty local returnUrl is followed; anything else redirects to Home/Index, so an
        /// external URL cannot be used as the redirect target.
        /// </summary>
        public IActionResult SetLanguage(int id, string culture, string returnUrl)
        {
            User.SetLanguage(id);

            Response.Cookies.Append(
                CookieRequestCultureProvider.DefaultCookieName,
                CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(culture)),
                new CookieOptions { Expires = DateTimeOffset.UtcNow.AddYears(1) });
            
            if (!string.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl))
                return LocalRedirect(returnUrl);
            
            return RedirectToAction("Index", "Home");
        }
        
        /// <summary>
        /// The int route constraint means only numeric codes reach this action; a null code becomes
        /// 0 and falls to the generic Error view.
        /// </summary>
        [Route("error/{code:int}")]
        [AllowAnonymous]
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error(int? code)
        {
            ViewModels.ErrorViewModel model;
            switch (code.GetValueOrDefault())
            {
                case 404:
                    // The request id prefers the current diagnostic Activity id and falls back to
                    // the ASP.NET trace identifier, so the shown id can be matched to logs.
                    model = new ViewModels.ErrorViewModel {RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier};
                    return View("Error404", model);
                case 403:
                    model = new ViewModels.ErrorViewModel {RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier};
                    return View("Error403", model);
                default:
                    model = new ViewModels.ErrorViewModel
                        {RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier};
                    return View("Error", model);
            }
        }
        
        public IActionResult Claims()
        {
            // Projects each claim to its type, value, value type and properties so the list
            // serialises as plain JSON.
            var claims = User.Claims
                .Select(c => new { c.Type, c.Value, c.ValueType, c.Properties }).ToList();
            return Json(claims);
        }

        public IActionResult ClaimsUI()
        {
            return View();
        }
        
        public IActionResult CleanSession()
        {
            SessionService.Clear();
            return RedirectToAction("Index");
        }

        /// <summary>
        /// The shared cache is cleaned only when User.IsInRoles reports Admin or Manager, while the
        /// session is cleared for every caller.
        /// </summary>
        public IActionResult CleanUp()
        {
            if (User.IsInRoles("Admin", "Manager"))
            {
                Services.Cache.Clean();
            }
            SessionService.Clear();
            return RedirectToAction("Index");
        }
        
        public IActionResult About()
        {
            return View();
        }
        
        public IActionResult Licence()
        {
            return View();
        }
        public IActionResult Docs()
        {
            return View();
        }

        public IActionResult Help()
        {
            return View();
        }
        
        /// <summary>
        /// Open to anonymous callers; it reports the serving machine name and that server's local
        /// time, which helps tell instances apart behind a load balancer.
        /// </summary>
        [AllowAnonymous]
        public IActionResult info()
        {
            var info = new
            {
                Host = System.Environment.MachineName,
                Time = DateTime.Now
            };
            return Json(info);
        }
        
        [AllowAnonymous]
        public IActionResult ThrowException()
        {
            // The exception carries the current host; it is logged here and then rethrown, so the
            // request still ends in the error pipeline.
            var error = new LoggerTestException(this.CurrentHost());
            Logger.LogError(error, "Home.ThrowException");
            throw error;
        }
        
        public IActionResult Search(string SearchType, string Search, int? SearchId = null)
        {
            // A search without an id is first saved through SearchService.Add, whose Data holds
            // the new id. SearchType names the target controller, and the text is passed as both
            // Search and SearchText.
            if (!SearchId.HasValue)
                SearchId = SearchService.Add(SearchType, Search).Data;
            return RedirectToAction("Index", SearchType, new { Search, SearchText = Search, SearchId });
        }
        
        public IActionResult SearchDelete(int id)
        {
            var result = SearchService.Delete(id);
            // The service result is turned into a user-facing message before the redirect, so it
            // shows on the next rendered page.
            this.Message(result);
            return RedirectToAction("Index");
        }

        public IActionResult ClientRefresh()
        {
            // Calls OptionsRefresh for the ClientOptions type against the app configuration, then
            // queues a success alert and returns to Home's index.
            OptionsRefresh<ClientOptions>(Services.App);
            this.Success("Uygulama ayarları yenilendi !");
            return this.RedirectIndex("Home");
        }
    
        public IActionResult StorageRefresh()
        {
            OptionsRefresh<StorageOptions>(Services.App);
            this.Success("Depolama ayarları yenilendi !");
            return this.RedirectIndex("Home");
        }
    }
}
