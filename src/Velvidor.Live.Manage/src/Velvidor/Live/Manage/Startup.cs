/*
 * Wires up the live-session admin web app through the hooks of AppStartup<Startup>. It registers
 * per-request tenancy options, SignalR, a named CORS policy, the LiveDb context and the AutoMapper
 * profiles. Outside the Development environment it also starts the live, record, archive and stats
 * background workers. At start-up, Configure creates and seeds the live database in its own
 * service scope before the base pipeline runs. The pipeline then applies the CORS policy and maps
 * MVC routes and the LiveHub endpoint.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Velvidor.Bbb.Events;
using Velvidor.Extensions.Multitenancy;
using Velvidor.Live.Bbb;
using Velvidor.Live.Manage.Models;
using Velvidor.Live.Data;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Velvidor.Live.Manage.Workers;
using Velvidor.Live.Hubs;
using System;
using Velvidor.Data;

namespace Velvidor.Live.Manage
{
    public class Startup : AppStartup<Startup>
    {
        public override string Key => "velvidor.live.manage";
        public override string Version => "1.0.1";

        public Startup(IWebHostEnvironment env, ILoggerFactory factory):base(env,factory)
        {
        }

        public override void AddTenancyOptions(IServiceCollection services)
        {
            // Both option types are registered as scoped, so each request scope gets its own
            // TenancyOptions instance rather than one shared for the app's lifetime.
            services.AddScoped<ITenancyOptions<BbbOptions>, TenancyOptions<BbbOptions>>();
            services.AddScoped<ITenancyOptions<VClassOptions>, TenancyOptions<VClassOptions>>();
			services.AddThemeServices();
        }

        public override void AddCustomServices(IServiceCollection services)
        {

            services.AddSignalR();
			
            // The policy is registered under the name "TPolicy" and applied by that same name in
            // UseBeforeMvc, so the two strings must stay equal.
            services.AddCors(o => o.AddPolicy("TPolicy",
                    builder =>
                    {
                        builder.AllowAnyOrigin();
                        builder.AllowAnyMethod();
                        builder.AllowAnyHeader();
                    }));


			// The four hosted workers are only added when the environment name is not exactly
			// "Development", so a local development run starts none of them.
			if(HostingEnvironment.EnvironmentName != "Development") {

				services.AddHostedService<Workers.LiveService>();
				services.AddHostedService<RecordService>();
				services.AddHostedService<ArchiveService>();
				services.AddHostedService<StatsService>();

			}

        }

        public override void AddDbServices(IServiceCollection services)
        {
            services.AddDbServices(Configuration);
            // AddDbContext registers LiveDb as scoped, which is why Configure opens a scope before
            // resolving it for initialisation.
            services.AddDbContext<LiveDb>(options =>
                   options.UseSqlServer(Configuration.GetConnectionString("TLive")));
        }

        public override void AddMapperServices(IServiceCollection services)
        {
            var profiles = CoreProfile.Profiles;
            profiles.Add(new BbbProfile());
            // The base registers the shared core profiles plus BbbProfile, and passes
            // typeof(Startup) so this assembly is also given to the mapper set-up.
            base.AddMapperServices(services,profiles, typeof(Startup));
        }

		public override void Configure(IApplicationBuilder app, IWebHostEnvironment env, ILoggerFactory factory)
		{
			// The live database is made and seeded when it is missing; the campus database follows in the base.
			using (var scope = app.ApplicationServices.CreateScope())
				LiveDbInit.Initialize(scope.ServiceProvider);
			base.Configure(app, env, factory);
		}

		public override void UseMvc(IApplicationBuilder app)
		{

			app.UseMvcWithDefaultRoute();
			app.UseEndpoints(endpoints => {
				// SignalR clients of LiveHub connect at the "/live" path, next to the default
				// controller route.
				endpoints.MapHub<LiveHub>("/live");
				endpoints.MapDefaultControllerRoute();

			});
		}

		public override void UseBeforeMvc(IApplicationBuilder app)
        {
            // Applies the policy registered in AddCustomServices by name.
            app.UseCors("TPolicy");
        }
    }
}
