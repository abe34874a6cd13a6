/*
 * Serves as the base for controllers that derive from ControllerBase rather than Controller. It
 * exposes the shared WebServices bundle through read-only shortcut properties. Tenant and user
 * values are worked out on each access rather than stored. The tenant comes from
 * TenancyOptions.Value, the user from the request's claims principal, and file locations from the
 * hosting environment and storage service.
 */
using System.Collections.Generic;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Velvidor.Extensions.Localization;
using Velvidor.Extensions.Template;
using Velvidor.Security.Abstractions;
using Velvidor.Services.Context;
using Velvidor.Services.Dashboard;
using Velvidor.ViewModels;
using Velvidor.Web;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Velvidor.Services;
using Velvidor.Services.Storage;
using Menu = Velvidor.Data.Menu;
using RouteData = Microsoft.AspNetCore.Routing.RouteData;


namespace Velvidor
{
    /// <summary>
    /// The generic variant only forwards a typed WebServices&lt;T&gt; to the non-generic
    /// constructor, so WebServices&lt;T&gt; must be usable as a WebServices.
    /// </summary>
    public abstract class AController<T> : AController where T : ControllerBase
    {
        public AController(WebServices<T> services)
            : base(services)
        {
        }
    }

    public abstract class AController : 
        ControllerBase, 
        IController, IMapController, IFileController
    {
        /// <summary>
        /// Set once in the constructor; every shortcut property below reads through it, so a null
        /// bundle fails on first property access rather than at construction.
        /// </summary>
        public readonly WebServices Services;
        
        public WebServices ServicesGet => Services;

        public AppConfiguration App => Services.App;

        public Velvidor.Caching.ICacheService Cache => Services.Cache;

        public IStorageService Storage => Services.Storage;
        
        public IWebHostEnvironment Hosting => Services.Hosting;
        
        public IConfiguration Configuration => Services.Configuration;
        
        /// <summary>
        /// Read anew on each access, so CompanyId and CompanyPath always reflect the tenant the
        /// options resolve for the current request.
        /// </summary>
        public CompanyModel Company => Services.TenancyOptions.Value;

        public ISessionService SessionService => Services.SessionService;

        public IHttpContextAccessor HTA => Services.HTA;

        public ITenancyService Tenancy => Services.Tenancy;
        
        public IMapper Mapper => Services.Mapper;
        
        public Microsoft.Extensions.Logging.ILogger Logger => Services.Logger;

        public AController(WebServices services)
        {
            Services = services;
        }

        public int CompanyId
        {
            get { return Company.CompanyId; }
        }

        public int? UserId => User.UserId2();
        
        public string UserFullName
        {
            // Prefers the full-name claim and falls back to the numeric id. When UserId is null,
            // the fallback is an empty string, because a null nullable int formats as empty.
            get
            {
                if (!string.IsNullOrEmpty(User.FullName()))
                    return User.FullName();
                return UserId.ToString();
            }
        }

        /// <summary>
        /// The UserId and User keys are added only for a signed-in user, while IP is always
        /// present, so an anonymous request yields a one-entry dictionary.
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
                // Development builds a local Windows-style path; for example, FilesPath C:\files
                // and key acme give C:\files\Uploads\acme\. Every other environment defers to the
                // storage service.
                if (Hosting.EnvironmentName == "Development")
                {
                    return App.FilesPath + "\\Uploads\\" + Company.CompanyKey + "\\";
                }
                return Storage.CompanyPath;
            }
        }

        public string CompanyUrl => Storage.CompanyUrl;

        public string StorageEndpoint => Storage.EndPoint;
    }
}
