/*
 * Serves as the base for view-rendering MVC controllers. It exposes the shared WebServices bundle
 * as shortcut properties, resolves the current tenant and user, and builds tenant file paths. It
 * hooks the MVC pipeline so that queued alerts are rendered both before an action runs and when a
 * view result is built. It also provides a sign-out helper covering the cookie and OpenID Connect
 * schemes.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Hosting;
using Velvidor.Caching;
using Velvidor.Services;
using Velvidor.Services.Context;
using Velvidor.Services.Storage;
using Velvidor.Identity.Models;
using Velvidor.Web;
using AutoMapper;
using System.Text.Encodings.Web;
using Microsoft.Extensions.Caching.Distributed;


namespace Velvidor
{
    /// <summary>
    /// Typed variant that only forwards WebServices&lt;T&gt; to the non-generic constructor.
    /// </summary>
    public abstract class TController<T> : TController where T : Controller
    {
        public TController(WebServices<T> services) : base(services)
        {
        }
    }

    public abstract partial class TController : 
        Controller, IController, IMapController, IFileController, IAlertController, INotifyController
    {
        /// <summary>
        /// Assigned only in the constructor; all shortcut properties read through it on every
        /// access.
        /// </summary>
        public readonly WebServices Services;
        
        public WebServices ServicesGet => Services;

        public AppConfiguration App => Services.App;

        public Velvidor.Caching.ICacheService Cache => Services.Cache;

        public IStorageService Storage => Services.Storage;

        public IWebHostEnvironment Hosting => Services.Hosting;
        
        public IConfiguration Configuration => Services.Configuration;
        
        /// <summary>
        /// Resolved per access, so CompanyId, CompanyPath and other tenant values follow the
        /// current request's tenant options.
        /// </summary>
        public CompanyModel Company => Services.TenancyOptions.Value;

        public ISessionService SessionService => Services.SessionService;

        public IHttpContextAccessor HTA => Services.HTA;

        public ITenancyService Tenancy => Services.Tenancy;

        protected UrlEncoder UrlEncoder => Services.UrlEncoder;
        
        public ILogger Logger => Services.Logger;
        
        protected IStringLocalizer Localizer => Services.Localizer;

        public IMapper Mapper => Services.Mapper;
       
        public TController(WebServices services)
        {
            Services = services;
        }

        public int CompanyId
        {
            get { return Company.CompanyId; }
        }

        public int? UserId => this.User.UserId2();

        /// <summary>
        /// Returns the full-name claim when present, otherwise UserId as text, which is empty for
        /// an anonymous user.
        /// </summary>
        public string UserFullName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.User.FullName()))
                    return this.User.FullName();
                return UserId.ToString();
            }
        }

        /// <summary>
        /// Builds log context: user keys appear only when UserId has a value, and IP is always
        /// included.
        /// </summary>
        public Dictionary<string, string> TelemetryData()
        {
            var values = new Dictionary<string, string>();
            if (UserId.HasValue)
            {
                values.Add("UserId", UserId.ToString());
                values.Add("User", UserFullName);
            }
            values.Add("IP", this.IP());
            return values;
        }

        public string CompanyPath
        {
            get
            {
                // In Development, tenant files live under FilesPath\Uploads\{CompanyKey}\; for key
                // acme that ends in \Uploads\acme\. Elsewhere the storage service supplies the
                // path.
                if (Hosting.EnvironmentName == "Development")
                {
                    return App.FilesPath + "\\Uploads\\" + Company.CompanyKey + "\\";
                }
                return Storage.CompanyPath;
            }
        }

        public string CompanyUrl => Storage.CompanyUrl;

        public string StorageEndpoint => Storage.EndPoint;

        // Alert
        
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // Rendering alerts before the base hook makes pending alerts available to whatever the
            // action produces.
            this.AlertsRender();
            base.OnActionExecuting(context);
        }

        public override ViewResult View(object model)
        {
            // Rendering again here catches alerts queued inside the action itself before the view
            // is built.
            this.AlertsRender();
            return base.View(model);
        }

        protected async Task<IActionResult> SignOut(string redirectUri = null)
        {
            // Both schemes are signed out at once, and the returned SignOutResult repeats the
            // sign-out for the same schemes when executed, carrying the redirect target.
            await HttpContext.SignOutAsync("Cookies");
            await HttpContext.SignOutAsync("oidc");
            if (!string.IsNullOrEmpty(redirectUri))
                return new SignOutResult(new List<string>() {"Cookies", "oidc"},
                    new AuthenticationProperties() {RedirectUri = redirectUri});            
            // Without a redirectUri, the sign-out redirect falls back to the site root.
            return new SignOutResult(new List<string>() { "Cookies", "oidc" }, 
                new AuthenticationProperties() { RedirectUri = "/" });            
        }
    }
}
