/*
 * An abstract base for an ASP.NET Core startup that builds layered configuration in its
 * constructor, registers services in ConfigureServices, and builds the request pipeline in
 * Configure. ConfigureServices runs in a fixed order: bound options, then core services (cache,
 * queue, mail, database, web, mapper, containers, logging, custom), then tenancy, authentication
 * and MVC. Configure seeds the database in a short-lived scope, then adds middleware from error
 * handling through to authorization and MVC. Subclasses must supply the database registrations,
 * Key and Version, and can override the many virtual hooks, several of which are empty by default.
 * Every registration method reads the shared Configuration property built in the constructor, and
 * the prefix constant starts the names of the cookies set up here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AutoMapper;
using DotNetCore.CAP;
using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication.OpenIdConnect;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.HttpOverrides;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Caching;
using Microsoft.Extensions.Caching.Redis;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Serilog;
using StackExchange.Redis;
using Velvidor.Caching;
using Velvidor.Configuration.ApplicationParts;
using Velvidor.Diagnostics.Telemetry;
using Velvidor.Diagnostics.Telemetry.Abstractions;
using Velvidor.Extensions.Localization;
using Velvidor.Extensions.Localization.Abstractions;
using Velvidor.Identity.Models;
using Velvidor.Platform.Components;
using Velvidor.Platform.Models;
using Velvidor.Services;
using Velvidor.Services.Import;
using Velvidor.Services.Mail;
using Velvidor.Services.Portal;
using Velvidor.Services.Storage.Abstractions;
using Velvidor.Web;
using Velvidor.Web.Filters;
using Velvidor.Web.TagHelpers;
using Velvidor.Web.TagHelpers.Localization;
using Microsoft.IdentityModel.Logging;
using Velvidor.Extensions.Localization.TagHelpers;
using Velvidor.Extensions.Multitenancy;
using Velvidor.Extensions.Template;
using Velvidor.Services.Menu;

namespace Velvidor;

/// <summary>
/// 應用程式啟動基底類別
/// </summary>
/// <typeparam name="TStartup">用於 AutoMapper 掃描的型別</typeparam>
public abstract class AppStartup<TStartup> : IAppStartup
{
    /// <summary>
    /// Configuration Builder Prefix
    /// </summary>
    public const string prefix = ".TCampus";


    /// <summary>
    /// 載入 EntityFramework 以及 Data Connection 相關的步驟
    /// </summary>
    /// <param name="services"></param>
    public abstract void AddDbServices(IServiceCollection services);


    /// <summary>
    /// job 及排程使用
    /// </summary>
    public abstract string Key { get; }


    /// <summary>
    /// Version
    /// </summary>
    public abstract string Version { get; }

    /// <summary>
    /// 開發環境與錯誤頁面設定
    /// </summary>
    /// <param name="app"></param>
    /// <param name="env"></param>
    public virtual void UseDevelopment(IApplicationBuilder app, IHostEnvironment env)
    {
        // This is added before the environment check, so it applies everywhere: a bodiless
        // non-success response such as a 404 is redirected to /error/404.
        app.UseStatusCodePagesWithRedirects("/error/{0}");
        // Development and Staging both get the detailed exception page and the migrations
        // endpoint. The early return means only other environments get the /error/500 handler and
        // HSTS.
        if (env.IsDevelopment() || env.IsStaging())
        {
            app.UseDeveloperExceptionPage();
            app.UseMigrationsEndPoint();
            return;
        }

        // In non-development environments, an unhandled exception re-runs the pipeline at
        // /error/500 instead of showing the developer page.
        app.UseExceptionHandler("/error/500");
        app.UseHsts();
    }

    /// <summary>
    /// 先啟用Session，之後在AuthConfiguration , DataProtectionConfiguration使用
    /// </summary>
    /// <param name="app"></param>
    public virtual void UseWebServices(IApplicationBuilder app)
    {
        // Configure calls this before localization, authentication and MVC, so every later
        // middleware and controller can read HttpContext.Session.
        app.UseSession();
        // Routing runs here, before UseAuthorization in Configure. That order is what lets the
        // authorization middleware see the selected endpoint.
        app.UseRouting();
        //使用https
        app.UseHttpsRedirection();
        // By default, the Authentication cookies are marked as "HttpOnly" so that they cannot be accessed
        // by JavaScript to prevent session hijacking attacks. However, the cookies are not protected
        // from skimming if they are passed using unencrypted HTTP. To guard against this, the cookies can be marked
        // as Secure by setting the "CookieSecurePolicy" option. When true, the cookie will only be returned via HTTPS.
        // This option can be set to "Always" to always mark cookies as Secure, or to "SameAsRequest" which will
        // mark them as Secure if the request was over HTTPS, but will allow them to be sent over HTTP if the request
        // was not secure.
        app.UseCookiePolicy();
    }


    /// <summary>
    /// 安全性標頭
    /// </summary>
    /// <param name="app"></param>
    /// <param name="allowCps"></param>
    public virtual void UseSecurityHeaders(IApplicationBuilder app, string[] allowCps)
    {
        // Chains the remote client (actual) IP address to the end of the X-Forwarded-For request header before the
        // request is handled by the app.
        // https://docs.microsoft.com/en-us/aspnet/core/host-and-deploy/proxy-load-balancer?tabs=aspnetcore2x
        app.UseForwardedHeaders(new ForwardedHeadersOptions
        {
            ForwardedHeaders = ForwardedHeaders.XForwardedFor | ForwardedHeaders.XForwardedProto
        });
    }

    /// <summary>
    /// 靜態檔案
    /// </summary>
    /// <param name="app"></param>
    /// <param name="filesPath"></param>
    public virtual void UseFiles(IApplicationBuilder app, string filesPath)
    {
        // The web root is served first and the extra files folder second, so a request is tried
        // against the web root before the /Files mapping.
        app.UseStaticFiles();
        // A null or empty filesPath skips the /Files mapping entirely; only the web root is
        // served.
        if (!string.IsNullOrEmpty(filesPath))
        {
            // The files folder is made when missing; a relative path is taken from the working folder, as the
            // controllers and workers that write there take it.
            var root = Directory.CreateDirectory(Path.GetFullPath(filesPath)).FullName;
            // For example, filesPath "Files" with a working folder of /app serves
            // /app/Files/report.pdf at /Files/report.pdf.
            app.UseStaticFiles(new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(root),
                RequestPath = "/Files"
            });
        }
    }

    /// <summary>
    /// 載入 HealthChecks Endpoint
    /// </summary>
    /// <param name="app"></param>
    public virtual void UseHealthChecks(IApplicationBuilder app)
    {
    }

    /// <summary>
    /// 載入 Localization 多國語及相關的步驟
    /// </summary>
    /// <param name="app"></param>
    public virtual void UseLocalization(IApplicationBuilder app)
    {
        // These are the options set up by AddLocalization. They are read once from the root
        // provider while the pipeline is built, not per request.
        var options = app.ApplicationServices.GetService<IOptions<RequestLocalizationOptions>>();
        app.UseRequestLocalization(options.Value);
    }

    /// <summary>
    /// 啟用登入機制
    /// </summary>
    /// <param name="app"></param>
    /// <param name="env"></param>
    public virtual void UseAuthentication(IApplicationBuilder app, IHostEnvironment env)
    {
        // Configure calls this after UseBeforeMvc and before request logging and UseAuthorization,
        // so the signed-in user is known to both.
        app.UseAuthentication();
    }

    /// <summary>
    /// UseBeforeMvc
    /// </summary>
    /// <param name="app"></param>
    public virtual void UseBeforeMvc(IApplicationBuilder app)
    {
    }

    /// <summary>
    /// 使用 MVC 或 EndPoint routing 機制進行物件溝通
    /// </summary>
    /// <param name="app"></param>
    public virtual void UseMvc(IApplicationBuilder app)
    {
        // AddMvc turns endpoint routing off, so this conventional MVC router with the
        // {controller=Home}/{action=Index}/{id?} route handles the requests.
        app.UseMvcWithDefaultRoute();
        app.UseEndpoints(endpoints => { endpoints.MapDefaultControllerRoute(); });
    }

    /// <summary>
    /// Authentication
    /// </summary>
    /// <param name="services"></param>
    public virtual void AddAuthentication(IServiceCollection services)
    {
        // Authentication defaults to OpenID Connect against the root Configuration; a subclass
        // overrides this to change the scheme set.
        AddOpenIdAuthentication(services, Configuration);
    }

    /// <summary>
    /// OpenId Authentication
    /// </summary>
    /// <param name="services"></param>
    /// <param name="configuration"></param>
    public void AddOpenIdAuthentication(IServiceCollection services, IConfigurationRoot configuration)
    {
        // Personal data is kept out of the IdentityModel library's log and exception messages.
        IdentityModelEventSource.ShowPII = false;
        // Clearing the default inbound map keeps short claim types such as "sub" and "role"
        // instead of the long URI forms. Builder has already cleared it once, during construction.
        JwtSecurityTokenHandler.DefaultInboundClaimTypeMap.Clear();
        // The Cookies scheme handles authenticate, forbid, sign-in and sign-out, and only
        // challenge goes to oidc. So an anonymous user is sent to the identity provider, while a
        // signed-in user without access gets the cookie handler's forbid response.
        var builder = services.AddAuthentication(o =>
        {
            o.DefaultScheme = "Cookies";
            o.DefaultAuthenticateScheme = "Cookies";
            o.DefaultForbidScheme = "Cookies";
            o.DefaultSignInScheme = "Cookies";
            o.DefaultSignOutScheme = "Cookies";
            //ChallengeScheme 負責登入時請求
            //DefaultForbidScheme
            //做為未經授權(Unauthorized)時的回應
            o.DefaultChallengeScheme = "oidc";
        });
        // The scheme name "Cookies" must match the defaults above and the SignInScheme set on the
        // oidc options.
        builder.AddCookie("Cookies", o =>
        {
            //Cookies是ASP.NET Core用來儲存Claims
            //發出Cookie時的設定
            o.Cookie = new CookieBuilder
            {
                Name = $"{prefix}.Identity",
                HttpOnly = true,
                SameSite = SameSiteMode.Unspecified,
                SecurePolicy = CookieSecurePolicy.Always,
                IsEssential = true
            };
            //Cookie過期設定
            o.SlidingExpiration = true;
            // With sliding expiration, a request arriving after more than half of the one day has
            // passed reissues the cookie with a fresh lifetime.
            o.ExpireTimeSpan = TimeSpan.FromDays(1);
        });
        builder.AddOpenIdConnect("oidc", o =>
        {
            // The App section is read inside the options callback, so it is read when the oidc
            // options are first built, not while services are registered.
            var websettings =
                services
                    .SectionBind<AppConfiguration>(configuration, "App", new AppConfiguration());
            o.SignInScheme = "Cookies";
            // AuthorityUrl is used only when AuthorityDev is on and AuthorityUrl is non-empty. For
            // example, AuthorityDev true with an empty AuthorityUrl still falls back to Authority.
            if (websettings.AuthorityDev && !string.IsNullOrEmpty(websettings.AuthorityUrl))
            {
                o.Authority = websettings.AuthorityUrl;
            }
            else
            {
                o.Authority = websettings.Authority;
            }

            //搭配SSL,強制https
            o.RequireHttpsMetadata = true;
            //client info
            o.ClientId = websettings.ClientKey;
            // The client id and secret both come from the App section and must match the client
            // registered at the authority.
            o.ClientSecret = websettings.ClientSecret;
            //首先client要將token儲存起來
            //之後才會從token的內容擷取claims
            //所以需設定成以下兩行
            o.ResponseType = "code id_token";
            // "code id_token" is the hybrid flow: the id token comes back on the redirect and the
            // code is redeemed on the back channel. SaveTokens keeps the tokens in the
            // authentication properties stored in the cookie.
            o.SaveTokens = true;
            //基本上 maxmium age 應該與token過期時間相同
            o.MaxAge = TimeSpan.FromDays(1);
            //ASP.NET Core不依據Token的時效(lifetime)來設定Cookies
            o.UseTokenLifetime = false;
            //處理Claims需來自於User Info Endpoint
            o.GetClaimsFromUserInfoEndpoint = true;
            // The correlation and nonce cookies use the same prefix as the app's other cookies, so
            // they are easy to tell apart from other sites' cookies on a shared host.
            o.CorrelationCookie.Name = $"{prefix}.Correlation";
            o.NonceCookie.Name = $"{prefix}.Nonce";
            //以name作為Identity Name
            //以role作為角色名稱
            o.TokenValidationParameters = new()
            {
                NameClaimType = "name",
                RoleClaimType = "role"
            };
            // The handler now validates with JsonWebTokenHandler, which the cleared JwtSecurityTokenHandler map does not reach.
            o.MapInboundClaims = false;
            // The handler's default scopes are removed, so the configured list alone decides what
            // is requested; openid is not added back automatically.
            o.Scope.Clear();
            foreach (var s in websettings.Scopes) o.Scope.Add(s);
            // Because claims are also fetched from the user info endpoint, these actions copy user
            // info JSON keys into claims. A JSON array value such as several roles yields one
            // claim per element.
            o.ClaimActions.MapJsonKey("role", "role", "role");
            o.ClaimActions.MapJsonKey("fullname", "fullname");
            o.ClaimActions.MapJsonKey("gender", "gender");
            o.ClaimActions.MapJsonKey("language_id", "language_id");
            o.ClaimActions.MapJsonKey("role_first", "role_first");
            o.ClaimActions.MapJsonKey("role_first", "role_first");
            o.ClaimActions.MapJsonKey("role_first_name", "role_first_name");
            o.ClaimActions.MapJsonKey("role_first_desc", "role_first_desc");

            // The organisation keys are copied the same way. A key absent from the user info
            // response adds no claim rather than an empty one.
            o.ClaimActions.MapJsonKey("company_id", "company_id");
            o.ClaimActions.MapJsonKey("company_name", "company_name");
            o.ClaimActions.MapJsonKey("units_all", "units_all");
            o.ClaimActions.MapJsonKey("unit_id", "unit_id");
            o.ClaimActions.MapJsonKey("unit_name", "unit_name");
            o.ClaimActions.MapJsonKey("faculty_id", "faculty_id");
            o.ClaimActions.MapJsonKey("faculty_name", "faculty_name");
            o.ClaimActions.MapJsonKey("department_id", "department_id");
            o.ClaimActions.MapJsonKey("department_name", "department_name");
            o.ClaimActions.MapJsonKey("picture", "picture");
            o.Events = new OpenIdConnectEvents()
            {
                OnTicketReceived = context =>
                {
                    // The ticket is made persistent, and its ExpiresUtc takes precedence over the
                    // cookie's one-day ExpireTimeSpan. For example, a sign-in at 08:00 gives a
                    // cookie that expires at 20:00.
                    context.Properties.IsPersistent = true;
                    context.Properties.ExpiresUtc = new DateTimeOffset(DateTime.Now.AddHours(12));
                    return Task.FromResult(0);
                },
                OnRemoteFailure = context =>
                {
                    // Any remote failure, such as an error returned by the provider, sends the
                    // browser to the site root. HandleResponse stops the handler from raising the
                    // failure as an exception.
                    context.Response.Redirect("/");
                    context.HandleResponse();
                    return Task.FromResult(0);
                }
            };
        });
        // Only the default authorization services are added; no named policies are defined on this
        // path.
        services.AddAuthorization();
    }

    /// <summary>
    /// AddAuthorizationAdmin
    /// </summary>
    /// <param name="services"></param>
    public void AddAuthorizationAdmin(ServiceCollection services)
    {
        // The policy checks role claims, and with RoleClaimType set to "role" in the oidc options,
        // those are the "role" claims copied from the token and user info.
        services.AddAuthorization(options =>
            options.AddPolicy("RequireAdministratorRole",
                policy => policy.RequireRole("Admin")));
    }

    /// <summary>
    /// AddLogService
    /// </summary>
    /// <param name="services"></param>
    /// <param name="configuration"></param>
    public virtual void AddLogService(IServiceCollection services, IConfigurationRoot configuration)
    {
        var telemetryOptions = new TelemetryOptions();
        var app = configuration.GetSection("TelemetryOptions");
        // The TelemetryOptions section is registered for IOptions<TelemetryOptions>, and the
        // telemetry service is a singleton shared for the whole app lifetime.
        services.Configure<TelemetryOptions>(configuration.GetSection("TelemetryOptions"));
        app.Bind(telemetryOptions);
        services.AddSingleton<ITelemetryService, LoggerTelemetryService>();
    }

    /// <summary>
    /// 啟用 SerilogRequestLogging 機制：是的，我們會使用較為易讀的方式來展示我們的 logging 機制，因此這裡透過 https://serilog.net/ 來展現我們如何進行 AOP logging 的機制
    /// </summary>
    /// <param name="app"></param>
    public virtual void UseLogService(IApplicationBuilder app, IHostEnvironment env)
    {
        // Serilog writes one completion event per request instead of the framework's several.
        app.UseSerilogRequestLogging(options =>
        {
            // Attach additional properties to the request completion event
            options.EnrichDiagnosticContext = (diagnosticContext, httpContext) =>
            {
                // UseForwardedHeaders runs earlier in Configure, so the scheme logged here
                // reflects X-Forwarded-Proto, not the proxy hop.
                diagnosticContext.Set("RequestHost", httpContext.Request.Host.Value);
                diagnosticContext.Set("RequestScheme", httpContext.Request.Scheme);
            };
        });
    }

    /// <summary>
    /// AddMapper
    /// </summary>
    /// <param name="services"></param>
    public virtual void AddMapperServices(IServiceCollection services)
    {
        // The default mapping passes no explicit profiles and scans the assembly that holds
        // TStartup for Profile classes.
        AddMapperServices(services, new List<Profile>(), typeof(TStartup));
    }

    /// <summary>
    /// Mapper Profiles
    /// </summary>
    /// <param name="profiles"></param>
    /// <param name="services"></param>
    public void AddMapperProfiles(IServiceCollection services, List<Profile> profiles)
    {
        // One MapperConfiguration is built from the given profiles. With
        // AllowNullDestinationValues set, a null source member sets the destination to null rather
        // than leaving it as created.
        var config = new MapperConfiguration(mc =>
        {
            // 属性null值也映射
            mc.AllowNullDestinationValues = true;

            // A null or empty list gives a mapper with no profiles rather than an error.
            if (profiles != null && profiles.Count > 0)
            {
                mc.AddProfiles(profiles);
            }
        });
        var m1 = config.CreateMapper();
        // The mapper is registered as a single instance, so every consumer of this registration
        // shares it.
        services.AddSingleton(m1);
    }

    /// <summary>
    /// Mapper Type Profiles
    /// </summary>
    /// <param name="services"></param>
    /// <param name="profiles"></param>
    /// <param name="types"></param>
    public void AddMapperServices(IServiceCollection services, List<Profile> profiles, params Type[] types)
    {
        AddMapperProfiles(services, profiles);
        // Explicit profiles are registered first. AddAutoMapper then scans the assemblies that
        // contain the given types, for example the assembly of typeof(TStartup).
        services.AddAutoMapper(types);
    }

    /// <summary>
    /// Mapper Assembly Profiles
    /// </summary>
    /// <param name="services"></param>
    /// <param name="profiles"></param>
    /// <param name="Assemblys"></param>
    public void AddMapperServices(IServiceCollection services, List<Profile> profiles, params Assembly[] Assemblys)
    {
        AddMapperProfiles(services, profiles);
        services.AddAutoMapper(Assemblys);
    }

    /// <summary>
    /// AddOptionsBase
    /// </summary>
    /// <param name="services"></param>
    public void AddOptionsBase(IServiceCollection services)
    {
        // The layered root built in the constructor is what any consumer of IConfiguration
        // receives.
        services.AddSingleton<IConfiguration>(Configuration);
        services.AddOptions();
        services.SectionBindSingleton<AppConfiguration>(Configuration, "App", new AppConfiguration());
        services.SectionBindSingleton<ImportsSettings>(Configuration, "ImportsSettings",
            new ImportsSettings());
        // The subclass hook runs after the base bindings, so it can add options or register
        // replacements that resolve ahead of them.
        AddOptions(services);
    }
    /// <summary>
    /// AddOptions
    /// </summary>
    /// <param name="services"></param>
    public virtual void AddOptions(IServiceCollection services)
    {
    }

    /// <summary>
    /// Tenancy
    /// </summary>
    /// <param name="services"></param>
    public void AddTenancyBase(IServiceCollection services)
    {
        // Each tenancy option type is scoped, giving one instance per request. AddTenancyOptions
        // runs after these, so a subclass can add more option types.
        services.AddScoped<ITenancyOptionsFactory, TenancyOptionsFactory>();
        services.AddScoped<ITenancyOptions<CompanyModel>, TenancyOptions<CompanyModel>>();
        services.AddScoped<ITenancyOptions<ClientOptions>, TenancyOptions<ClientOptions>>();
        services.AddScoped<ITenancyOptions<LoginOptions>, TenancyOptions<LoginOptions>>();
        services.AddScoped<ITenancyOptions<PortalOptions>, TenancyOptions<PortalOptions>>();
        services.AddScoped<ITenancyOptions<StorageOptions>, TenancyOptions<StorageOptions>>();
        services.AddScoped<ITenancyOptions<SmtpOptions>, TenancyOptions<SmtpOptions>>();
        services.AddScoped<ITenancyOptions<ImportsOptions>, TenancyOptions<ImportsOptions>>();
        services.AddScoped<ITenancyOptions<MenuOptions>, TenancyOptions<MenuOptions>>();
        AddTenancyOptions(services);
    }
    /// <summary>
    /// AddTenancyOptions
    /// </summary>
    /// <param name="services"></param>
    public virtual void AddTenancyOptions(IServiceCollection services) { }


    /// <summary>
    /// Services
    /// </summary>
    /// <param name="services"></param>
    public void AddServicesBase(IServiceCollection services)
    {
        // Cache and queue come first and AddDbServices before the web services. AddCustomServices
        // runs last, so a subclass registration of an already-registered service is the one a
        // single resolve returns.
        services.AddCacheServices(Configuration);
        //同儕培訓訂閱使用
        services.AddQueueService(Configuration);
        AddMailService(services, Configuration);
        AddDbServices(services);
        AddWebServices(services, Configuration);
        AddMapperServices(services);
        AddServiceContainers(services);
        AddLogService(services, Configuration);
        AddCustomServices(services);
    }


    /// <summary>
    /// AddServiceContainers
    /// </summary>
    /// <param name="services"></param>
    public virtual void AddServiceContainers(IServiceCollection services)
    {
        // The service containers are scoped per request. The open generic registration makes
        // WebServices<T> resolvable for any T.
        services.AddScoped<CoreServices>();
        services.AddScoped<WebServices>();
        services.AddScoped(typeof(WebServices<>));
        services.AddScoped<IdentityServices>();
        services.AddScoped<ComponentServices>();
    }


    /// <summary>
    /// AddMail
    /// </summary>
    /// <param name="services"></param>
    /// <param name="configuration"></param>
    public virtual void AddMailService(IServiceCollection services, IConfigurationRoot configuration)
    {
        // The mail sender is scoped, so each request gets its own instance.
        services.AddScoped<IMailSender, SmtpMailSender>();
    }

    /// <summary>
    /// AddCustomServices
    /// </summary>
    /// <param name="services"></param>
    public virtual void AddCustomServices(IServiceCollection services)
    {
    }

    /// <summary>
    /// Configuration
    /// </summary>
    public IConfigurationRoot Configuration { get; }

    /// <summary>
    /// WebHostEnvironment
    /// </summary>
    public IWebHostEnvironment HostingEnvironment { get; }

    /// <summary>
    /// Locator For Startup
    /// </summary>
    public Microsoft.Extensions.Logging.ILogger Logger { get; set; }

    /// <summary>
    /// Startup routine that adds configuration, then calls ConfigureServices() and Configure() methods on the child instance
    /// 啟動時會載入 options , cache , data connection . http proxy communication object. MVC or EndPoint Routing
    /// </summary>
    /// <param name="env"></param>
    /// <param name="factory"></param>
    /// <param name="jsonFiles"></param>
    public AppStartup(IWebHostEnvironment env, ILoggerFactory factory, params string[] jsonFiles)
    {
        // The logger's category is the IAppStartup interface name, not the concrete startup type.
        var action = factory.CreateLogger<IAppStartup>();
        this.Logger = action;
        HostingEnvironment = env;
        // Builder is virtual and is called from this base constructor. A subclass override
        // therefore runs before the subclass's own constructor body and field setup.
        Configuration = Builder(env, factory, jsonFiles).Build();
        // The scope attaches the host environment's name and paths to the startup log entry.
        using (Logger.BeginScope(new Dictionary<string, object>
        {
            ["ApplicationName"] = env.ApplicationName,
            ["ContentRootPath"] = env.ContentRootPath,
            ["EnvironmentName"] = env.EnvironmentName,
            ["WebRootPath"] = env.WebRootPath
        }))
        {
            // Key is abstract and is read here, during base construction. A subclass must return
            // it without relying on state set in its own constructor.
            Logger.LogInformation(10000, Key + ".startup");
        }
    }

    /// <summary>
    /// Builder
    /// </summary>
    /// <param name="env"></param>
    /// <param name="factory"></param>
    /// <param name="jsonFiles"></param>
    /// <returns></returns>
    public virtual IConfigurationBuilder Builder(IWebHostEnvironment env, ILoggerFactory factory,
        params string[] jsonFiles)
    {
        // This clear runs during construction, before any authentication handler is built.
        JwtSecurityTokenHandler.DefaultInboundClaimTypeMap.Clear();
        var environment = env.EnvironmentName;
        // In Development, the Instance environment variable picks the settings folder and file
        // name. For example, Instance "demo" loads demo-settings.json from the demo folder. If the
        // variable is unset, the name is null and the file looked for is "-settings.json".
        if (environment == "Development")
            environment = System.Environment.GetEnvironmentVariable("Instance");

        // Outside Development, the settings folder is ../../Settings, resolved against the process
        // working directory rather than the content root.
        var cliesPath = env.EnvironmentName == "Development"
            ? @"C:\Velvidor\Settings\" + environment
            : Path.GetFullPath(Path.Combine("../../Settings/"));

        // PhysicalFileProvider throws if the folder does not exist, so the settings folder must be
        // present even though the files in it are optional.
        var fileProvider = new PhysicalFileProvider(cliesPath);

        // Later sources override earlier ones: shared settings.json, then the required
        // appsettings.json, the instance file, Development-settings.json, Development-cache.json,
        // and then environment variables. The second SetBasePath replaces the first, so plain file
        // names resolve against the content root.
        var builder = new ConfigurationBuilder()
            .SetBasePath(Directory.GetCurrentDirectory())
            .SetBasePath(env.ContentRootPath)
            .AddJsonFile(fileProvider, "settings.json", true, true)
            .AddJsonFile("appsettings.json", false, true)
            .AddJsonFile(fileProvider, environment + "-settings.json", true, true)
            .AddJsonFile("Development-settings.json", true, true)
            //預設不轉為記憶體快取
            .AddJsonFile("Development-cache.json", true, true)
            .AddEnvironmentVariables();

        // Extra files are optional, reload on change, and are added after environment variables,
        // so their values override everything above.
        if (jsonFiles != null)
            foreach (var jsonFile in jsonFiles)
                builder.AddJsonFile(jsonFile, true, true);
        return builder;
    }

    /// <summary>
    /// ConfigureServices
    /// </summary>
    /// <param name="services"></param>
    public virtual void ConfigureServices(IServiceCollection services)
    {
        // Options are bound first, and the other registrations and hooks that follow can use them.
        // MVC comes last because its setup adds localization on top of the registered services.
        AddOptionsBase(services);
        AddServicesBase(services);
        AddTenancyBase(services);
        AddAuthentication(services);
        AddMvc(services);
    }

    /// <summary>
    /// Configure entire application
    /// </summary>
    /// <param name="factory"></param>
    /// <param name="env"></param>
    /// <param name="app"></param>
    public virtual void Configure(IApplicationBuilder app, IWebHostEnvironment env, ILoggerFactory factory)
    {
        // The App options are read once here; AllowCps and FilesPath are taken from this snapshot
        // for the whole pipeline.
        var appSettings = app.ApplicationServices.GetRequiredService<IOptions<AppConfiguration>>().Value;
        // The campus database is made and seeded when it is missing (TDbInit, the startup entry point of 007).
        using (var scope = app.ApplicationServices.CreateScope())
            Velvidor.Data.Seed.TDbInit.Initialize(scope.ServiceProvider);
        // Middleware order matters here. Error handling comes first so it wraps everything, and
        // forwarded headers come before HTTPS redirection. Static files come before
        // authentication, so they are served without a signed-in user. Authorization sits between
        // routing and MVC.
        UseDevelopment(app, env);
        // Forwarded headers are applied before HTTPS redirection and the cookie policy, so both
        // see the client's original scheme.
        UseSecurityHeaders(app, appSettings.AllowCps);
        UseWebServices(app);
        UseFiles(app, appSettings.FilesPath);
        UseLocalization(app);
        UseBeforeMvc(app);
        UseAuthentication(app, env);
        UseLogService(app, env);
        app.UseAuthorization();
        UseMvc(app);
    }


    /// <summary>
    /// 設定 DataProtection 機制必須置放的位置
    /// </summary>
    /// <param name="services"></param>
    /// <param name="configuration"></param>
    public void AddDataProtectionWidth(IServiceCollection services, IConfiguration configuration)
    {
        // The App section is bound here at registration time, unlike the oidc callback, which
        // reads it later.
        var app = services.SectionBind<AppConfiguration>(configuration, "App", new AppConfiguration());
        var building = services.AddDataProtection();
        // Keys are isolated by application name. Instances sharing a key store must use the same
        // name to read each other's cookies.
        building.SetApplicationName("TCampus_Protection");
        // A new key is created every 14 days, and older keys stay in the ring for decrypting
        // earlier payloads.
        building.SetDefaultKeyLifetime(TimeSpan.FromDays(14));

        // The Redis store is used only when CacheOptions also enables distributed Redis caching.
        // For example, DataProtectionType "Redis" with any other cache type persists nothing and
        // keeps the default key location. Otherwise, DataProtectionPath wins over FilesPath, and
        // with neither set the default location is used.
        if (app.DataProtectionType == "Redis")
        {
            var cache = services.SectionBind<CacheOptions>(configuration, "CacheOptions", new CacheOptions());
            if (cache.CacheEnable && cache.Distributed && cache.CacheType == CacheType.Redis)
            {
                var options = services.SectionBind<RedisCacheOptions>(configuration, "CacheOptions:RedisOptions",
                    new RedisCacheOptions());
                // The connection is opened synchronously while services are registered, so it
                // happens once at startup, before any request.
                var connect = ConnectionMultiplexer.Connect(options.Configuration);
                building
                    .PersistKeysToStackExchangeRedis(connect, "VelvidorDataProtectionKeys");
            }
        }
        else
        {
            // Persists the data in a shared directory. This is required for a web farm, so that the same key is used
            // to decrypt the data, which was encrypted by another server instance.
            if (!string.IsNullOrEmpty(app.DataProtectionPath))
                building.PersistKeysToFileSystem(new DirectoryInfo(app.DataProtectionPath));
            else if (!string.IsNullOrEmpty(app.FilesPath))
                building.PersistKeysToFileSystem(new DirectoryInfo(app.FilesPath));
        }
    }

    /// <summary>
    /// AddWebServices
    /// </summary>
    /// <param name="services"></param>
    /// <param name="configuration"></param>
    public void AddWebServices(IServiceCollection services, IConfigurationRoot configuration)
    {
        // Data protection is set up first, so the cookie, session and antiforgery settings below
        // all use the same key ring.
        AddDataProtectionWidth(services, Configuration);
        services.AddHttpContextAccessor();
        // The action context accessor is a singleton and gives services outside controllers access
        // to the current action context.
        services.AddSingleton<IActionContextAccessor, ActionContextAccessor>();
        // This configures the Identity application cookie scheme, which is separate from the
        // "Cookies" scheme set up in AddOpenIdAuthentication.
        services.ConfigureApplicationCookie(o =>
        {
            //Cookies是ASP.NET Core用來儲存Claims
            //發出Cookie時的設定
            o.Cookie = new CookieBuilder
            {
                Name = $"{prefix}.App",
                HttpOnly = true,
                SameSite = SameSiteMode.Unspecified,
                SecurePolicy = CookieSecurePolicy.Always,
                IsEssential = true
            };
            //Cookie過期設定
            o.SlidingExpiration = true;
            o.ExpireTimeSpan = TimeSpan.FromDays(1);
        });
        //session cookies
        services.AddSingleton<ITempDataProvider, CookieTempDataProvider>();
        // Session data expires after 6 idle hours. A later request then starts a fresh, empty
        // session under the same cookie name.
        services.AddSession(o =>
        {
            o.IdleTimeout = TimeSpan.FromHours(6);
            o.Cookie = new CookieBuilder
            {
                Name = $"{prefix}.Session",
                HttpOnly = true,
                SameSite = SameSiteMode.Unspecified,
                SecurePolicy = CookieSecurePolicy.Always,
                IsEssential = true,
                Expiration = TimeSpan.FromDays(1)
            };
        });
        // The session service is a singleton, so it must reach the session per request, not hold
        // it.
        services.AddSingleton<ISessionService, Velvidor.AspNetCore.HttpSessionService>();
        //防止CSRF攻擊
        //Asp.Net Core的防止CSRF攻擊是基於Token Pattern的技術，也就是說是由「伺服器找一次性內容給用戶端，用戶端再回傳Token回來」的方式，達成User與Session的繫結，從而兌現防止CSRF的目的。
        services.AddAntiforgery(o =>
        {
            // This stops antiforgery from adding its default X-Frame-Options SAMEORIGIN header to
            // responses that generate tokens.
            o.SuppressXFrameOptionsHeader = true;
            o.Cookie = new CookieBuilder
            {
                Name = $"{prefix}.Antiforgery",
                HttpOnly = true,
                SameSite = SameSiteMode.Unspecified,
                SecurePolicy = CookieSecurePolicy.Always,
                IsEssential = true,
                Expiration = TimeSpan.FromDays(14)
            };
        });
        // Registered as an ITagHelperComponent, it is run by Razor for the head and body tags of
        // every view, with a new instance each time.
        services.AddTransient<ITagHelperComponent, AnalyticsTagHelperComponent>();
        // The IIS request body cap and the form limits below are raised to their type maximums, so
        // large form posts and uploads are not cut off by these options.
        services.Configure<IISServerOptions>(options => { options.MaxRequestBodySize = long.MaxValue; });
        services.Configure<FormOptions>(o =>
        {
            o.ValueLengthLimit = int.MaxValue;
            o.MultipartBodyLengthLimit = long.MaxValue;
            o.MultipartBoundaryLengthLimit = int.MaxValue;
            o.MultipartHeadersCountLimit = int.MaxValue;
            o.MultipartHeadersLengthLimit = int.MaxValue;
        });
    }

    /// <summary>
    /// AddMvc
    /// </summary>
    /// <param name="services"></param>
    public virtual IMvcBuilder AddMvc(IServiceCollection services)
    {
        // The subclass hook runs first inside the callback, so the endpoint routing switch and the
        // route convention set after it cannot be undone there.
        var mvc = services.AddMvc(o =>
        {
            AddMvcOptions(o);

            o.EnableEndpointRouting = false;
            o.Conventions.Add(new GenericControllerRouteConvention());
        });
        // This DI-configured instance is separate from the explicit options passed to
        // UseForwardedHeaders in UseSecurityHeaders, which is the one that middleware uses.
        services.Configure<ForwardedHeadersOptions>(options =>
        {
            options.ForwardedHeaders = ForwardedHeaders.XForwardedFor | ForwardedHeaders.XForwardedProto;
        });
        // Enums are written and read as their member names instead of numbers. A null naming
        // policy keeps property names exactly as declared.
        mvc.AddJsonOptions(options =>
        {
            //列舉改為文字輸出
            options.JsonSerializerOptions.Converters.Add(
                new System.Text.Json.Serialization.JsonStringEnumConverter());
            //使用Pascal命名
            options.JsonSerializerOptions.PropertyNamingPolicy = null;
        });
        // Adds support for localizing strings in view files. Strings are stored in different resources files per area/page,
        // so for example the string "Hello" in Views/Home/Index.cshtml can be localized in
        // SharedResources.LocalizationSample.Web.Views.Home.Index.fr-FR.resx, or if using a shared resource file, in
        // SharedResources.LocalizationSample.Web.Views.SharedResource.fr-FR.resx
        AddLocalization(services, mvc, Configuration);

        services.AddScoped<ControllerExceptionFilterAttribute>();
        // The subclass hook receives the builder after the base setup, so it can add parts or
        // formatters on top.
        AddMvcBuilder(services, mvc);
        return mvc;
    }


    /// <summary>
    /// AddMvcOptions
    /// </summary>
    /// <param name="options"></param>
    public virtual void AddMvcOptions(Microsoft.AspNetCore.Mvc.MvcOptions options)
    {
    }

    /// <summary>
    /// AddMvcBuilder
    /// </summary>
    /// <param name="services"></param>
    /// <param name="mvc"></param>
    public virtual void AddMvcBuilder(IServiceCollection services, IMvcBuilder mvc)
    {
    }


    /// <summary>
    /// Localization
    /// </summary>
    /// <param name="services"></param>
    /// <param name="builder"></param>
    /// <param name="configuration"></param>
    public virtual void AddLocalization(IServiceCollection services, IMvcBuilder builder,
        IConfigurationRoot configuration)
    {
        //https://docs.microsoft.com/zh-tw/aspnet/core/fundamentals/localization?view=aspnetcore-5.0#language-text-direction
        var Options =
            services.SectionBind<TLocalizationOptions>(configuration, "Localization", new TLocalizationOptions());
        // The localize tag helper keeps newlines and surrounding whitespace of the localized text
        // as they are.
        services.Configure<LocalizeTagHelperOptions>(c =>
        {
            c.NewLineHandling = NewLineHandling.None;
            c.TrimWhitespace = false;
        });
        // The resources folder comes from the Localization section, and the same path is given to
        // view localization below.
        services.AddLocalization(o => { o.ResourcesPath = Options.ResourcesPath; });
        // These registrations come after AddLocalization, so a single resolve of the factory or
        // localizer returns these types instead of the framework defaults.
        services.AddSingleton<IStringLocalizerFactory, TStringLocalizerFactory>();
        services.AddSingleton<IStringLocalizer, TStringLocalizer>();
        services.AddSingleton(typeof(IControllerLocalizer<>), typeof(ControllerLocalizer<>));
        services.Configure<RequestLocalizationOptions>(
            o =>
            {
                // Each configured name becomes a CultureInfo when the options are first built. For
                // example, ["zh-TW","en-US"] gives both for formatting and UI text, and an unknown
                // name throws at that point.
                var supportedCultures = Options.SupportedCultures.Select(t => new CultureInfo(t)).ToArray();
                // DefaultCulture serves as both the formatting culture and the UI culture when no
                // provider matches the request.
                o.DefaultRequestCulture = new RequestCulture(Options.DefaultCulture, Options.DefaultCulture);
                o.SupportedCultures = supportedCultures;
                o.SupportedUICultures = supportedCultures;
            });
        // With the suffix format, a view such as Index.en-US.cshtml is chosen over Index.cshtml
        // when the request culture is en-US.
        builder.AddViewLocalization(LanguageViewLocationExpanderFormat.Suffix,
            o => { o.ResourcesPath = Options.ResourcesPath; });
    }
}
