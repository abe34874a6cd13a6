/*
 * Module that configures the ASP.NET Core layer from the `AspNetCore` configuration section.
 * `PreServices` fills in a missing environment name. `Services` registers authorization, accessors
 * and null default providers, then adds session, antiforgery, correlation, CORS, API explorer,
 * form and forwarded-header settings. `OnInit` later layers the `IWebContentFileProvider` under
 * the web root. Option values are read once while services are registered, so they decide which
 * services exist.
 */
using Microsoft.Extensions.FileProviders;
using Velvidor.AspNetCore;
using Velvidor.AspNetCore.VirtualFileSystem;
using Velvidor.Security;
using Velvidor.VirtualFileSystem;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.HttpOverrides;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Velvidor
{
    [DependsOn(typeof(Velvidor.CynoLorecurity))]
    [DependsOn(typeof(Velvidor.VelvidorTiming))]
    [DependsOn(typeof(Velvidor.VelvidorVirtualFileSystem))]
    public class VelvidorAspNetCore : VelvidorModule
    {
        public const string prefix = ".Identity.Application";

        public override string Name => "Velvidor.AspNetCore";
        public override void PreServices(ServiceContext context)
        {
            IVelvidorHostEnvironment hostingEnvironment = context.Services.GetSingletonInstance<IVelvidorHostEnvironment>();
            // A name that is already set is kept. Only an empty or whitespace name is replaced by
            // the hosting environment's name.
            if (hostingEnvironment.EnvironmentName.IsNullOrWhiteSpace())
            {
                hostingEnvironment.EnvironmentName = context.Services.GetHostingEnvironment().EnvironmentName;
            }
        }

        public override void Services(ServiceContext context)
        {
            context.Services.AddAuthorization();

            this.Configure<StaticFileOptions>(options =>
            {
                // Static files get their content types from the Velvidor provider, so
                // extension-to-MIME mappings come from that provider.
                options.ContentTypeProvider = context.Services.GetRequiredService<VelvidorFileExtensionContentTypeProvider>();
            });

            context.Services.AddHttpContextAccessor();
            context.Services.AddSingleton<IActionContextAccessor, ActionContextAccessor>();

            context.Services.AddObjectAccessor<IApplicationBuilder>();
            // These null providers are registered as defaults.
            context.Services.AddSingleton<IWebContentFileProvider, NullWebContentFileProvider>();
            context.Services.AddSingleton<Velvidor.AspNetCore.WebClientInfo.IWebClientInfoProvider, Velvidor.AspNetCore.WebClientInfo.NullWebClientInfoProvider>();

            this.ConfigureByVelvidor(context.Services);
        }

        public override void OnInit(InitContext context)
        {
            var environment = context.GetEnvironmentOrNull();
            if (environment != null)
            {
                // `CompositeFileProvider` returns the first provider that has a file, so files in
                // the existing web root win over `IWebContentFileProvider` files at the same path.
                environment.WebRootFileProvider = new CompositeFileProvider(
                    context.GetEnvironment().WebRootFileProvider,
                    context.ServiceProvider.GetRequiredService<IWebContentFileProvider>()
                );
            }
        }

        private void ConfigureByVelvidor(IServiceCollection services)
        {
            IConfiguration configuration = services.GetConfiguration();
            // The section is bound twice. It is registered as options for later consumers, and it
            // is read once here to decide registrations now.
            this.Configure<VelvidorAspNetCoreOptions>(configuration.GetSection("AspNetCore"));
            VelvidorAspNetCoreOptions? options = configuration.GetSection("AspNetCore").Get<VelvidorAspNetCoreOptions>();
            // A missing `AspNetCore` section binds to null, so every switch falls back to the
            // defaults of a new `VelvidorAspNetCoreOptions`.
            if (options == null)
            {
                options = new VelvidorAspNetCoreOptions();
            }

            // Configure services base on options
            AddSession(services, options);
            AddAntiforgery(services, options);
            AddCorrelation(services, options);
            AddCors(services, options);

            if (options.UseSecurityHeaders)
            {

            }

            if (options.UseApiExplorer)
            {
                services.AddEndpointsApiExplorer();
            }

            // Configure other services
            services.Configure<FormOptions>(o => {
                o.ValueLengthLimit = int.MaxValue;
                o.MultipartBodyLengthLimit = long.MaxValue;
                o.MultipartBoundaryLengthLimit = int.MaxValue;
                o.MultipartHeadersCountLimit = int.MaxValue;
                o.MultipartHeadersLengthLimit = int.MaxValue;
            });

            services.Configure<ForwardedHeadersOptions>(options =>
            {
                // Only `X-Forwarded-For` and `X-Forwarded-Proto` are honoured. They take effect
                // only where the forwarded-headers middleware runs.
                options.ForwardedHeaders = ForwardedHeaders.XForwardedFor | ForwardedHeaders.XForwardedProto;
            });
        }
        private static void AddCorrelation(IServiceCollection services, VelvidorAspNetCoreOptions options)
        {
            if (options.UseCorrelationId)
            {
                services.AddTransient<Velvidor.AspNetCore.Tracing.AspNetCoreCorrelationIdProvider>();
                // The interface resolves through the concrete registration, so anything asking for
                // `ICorrelationIdProvider` gets `AspNetCoreCorrelationIdProvider`. Being
                // transient, each resolution yields a new instance.
                services.AddTransient<Velvidor.Tracing.ICorrelationIdProvider>(provider =>
                    provider.GetRequiredService<Velvidor.AspNetCore.Tracing.AspNetCoreCorrelationIdProvider>()
                );
                services.AddTransient<Velvidor.AspNetCore.Tracing.VelvidorCorrelationIdMiddleware>();
            }
        }
        private static void AddAntiforgery(IServiceCollection services, VelvidorAspNetCoreOptions options)
        {
            if (options.UseAntiforgery)
            {
                services.AddAntiforgery(o =>
                {
                    // The antiforgery system will not emit an X-Frame-Options header.
                    o.SuppressXFrameOptionsHeader = true;
                    // The cookie name is `CookieName` plus ".Antiforgery"; for example, a
                    // `CookieName` of "App" gives "App.Antiforgery". `AntiforgerExpiration` counts
                    // days, so 30 means a 30-day cookie.
                    o.Cookie = new CookieBuilder()
                    {
                        Name = options.CookieName + ".Antiforgery",
                        HttpOnly = true,
                        SameSite = SameSiteMode.Unspecified,
                        SecurePolicy = CookieSecurePolicy.Always,
                        IsEssential = true,
                        Expiration = TimeSpan.FromDays(options.AntiforgerExpiration)
                    };
                });
            }
        }

        private static void AddSession(IServiceCollection services, VelvidorAspNetCoreOptions options)
        {
            if (options.UseSession)
            {
                services.AddSession(o => {
                    // The idle timeout is fixed at six hours regardless of `SessionExpiration`,
                    // which sets only the cookie's lifetime in days.
                    o.IdleTimeout = TimeSpan.FromHours(6);
                    // With a `CookieName` of "App" the session cookie is "App.Session", sent only
                    // over HTTPS and hidden from scripts.
                    o.Cookie = new CookieBuilder()
                    {
                        Name = options.CookieName + ".Session",
                        HttpOnly = true,
                        SameSite = SameSiteMode.Unspecified,
                        SecurePolicy = CookieSecurePolicy.Always,
                        IsEssential = true,
                        Expiration = TimeSpan.FromDays(options.SessionExpiration)
                    };
                });

                // `ISessionService` is always registered, either backed by the HTTP session or as
                // `NullSessionService`, so consumers can depend on it whether or not sessions are
                // enabled.
                services.AddTransient<ISessionService, HttpSessionService>();
            }
            else
            {
                services.AddTransient<ISessionService, NullSessionService>();
            }
        }

        private static void AddCors(IServiceCollection services, VelvidorAspNetCoreOptions options)
        {
            // CORS is configured only when the switch is on and a `Cors` section exists. With
            // `UseCors` true but no section, nothing is added.
            if (options.UseCors && options.Cors != null)
            {
                services.AddCors(cors =>
                {
                    // The default policy and the named policy below get identical rules, so
                    // endpoints using either one accept the same origins. Credentials are allowed,
                    // and any header and method from those origins is accepted.
                    cors.AddDefaultPolicy(policy =>
                    {
                        policy.WithOrigins(options.Cors.Origins.ToArray())
                        .AllowCredentials()
                        .AllowAnyHeader()
                        .AllowAnyMethod()
                        .WithExposedHeaders(options.Cors.ExposedHeaders);
                    });
                    cors.AddPolicy(options.Cors.PolicyName, policy => {
                        policy.WithOrigins(options.Cors.Origins.ToArray());
                        policy.AllowAnyHeader();
                        policy.AllowAnyMethod();
                        policy.AllowCredentials();
                        policy.WithExposedHeaders(options.Cors.ExposedHeaders);
                    });
                });
            }
        }

        private void AddVelvidor(IServiceCollection services, VelvidorAspNetCoreOptions options, IConfiguration configuration)
        {
            services.AddTransient<Velvidor.SecurityLog.DefaultSecurityLogManager, Velvidor.AspNetCore.SecurityLog.AspNetCoreSecurityLogManager>();
            services.AddTransient<Velvidor.AspNetCore.WebClientInfo.IWebClientInfoProvider, Velvidor.AspNetCore.WebClientInfo.HttpContextWebClientInfoProvider>();
            services.AddSingleton<Velvidor.Security.Claims.ICurrentPrincipalAccessor, Velvidor.AspNetCore.Security.Claims.HttpContextCurrentPrincipalAccessor>();
        }
    }
}
