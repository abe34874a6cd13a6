/*
 * Builds the API's service container and request pipeline; the static constructor registers the
 * MongoDB convention once, before any instance exists.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using MongoDB.Bson.Serialization.Conventions;

namespace Velvidor.Bbb.Api
{
    /// <summary>
    /// Wires the API from its Startup* helpers: settings, BBB's database, mappers, App.Metrics, health checks,
    /// Swagger and the workers; everything is served under the path base "/velvidor".
    /// </summary>
    public class Startup
    {
        /// <summary>
        /// The convention applies to every type, since its filter always returns true.
        /// </summary>
        static Startup()
        {
            // BBB's documents carry many more fields than the entity classes read.
            ConventionRegistry.Register("IgnoreExtraElements", new ConventionPack { new IgnoreExtraElementsConvention(true) }, _ => true);
        }

        public Startup(IWebHostEnvironment env, IConfiguration configuration)
        {
            HostingEnvironment = env;
            // The cast throws if the host's configuration is not a root.
            Configuration = (IConfigurationRoot)configuration;
        }

        public IConfigurationRoot Configuration { get; }
        public IWebHostEnvironment HostingEnvironment { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.Api(Configuration);
            // Binds the ApiSettings section to IOptions<ApiSettings>, which RecordingService reads
            // for its interval.
            services.Configure<ApiSettings>(Configuration.GetSection("ApiSettings"));
            services.AppMappers();
            this.AddMetrics(services);
            services.AddControllers().AppMetricsMvc();
            services.AppHealthChecks(Configuration);
            services.Swagger();
            services.AppHostedServices(HostingEnvironment);
            // RecordingService runs only outside Development.
            if (!HostingEnvironment.IsDevelopment())
            {
                services.AddHostedService<RecordingService>();
            }
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            // Set first so everything after it sees the path with /velvidor moved into PathBase; a
            // request without that prefix passes on unchanged.
            app.UsePathBase("/velvidor");
            app.SwaggerUse(env);
            app.AppHealthChecksUse(env);
            this.UseMetrics(app);
            app.UseRouting();
            // CORS sits between routing and endpoints, and allows any origin, method and header.
            app.UseCors(b => b.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader());
            app.UseEndpoints(e => e.MapControllers());
        }
    }
}
