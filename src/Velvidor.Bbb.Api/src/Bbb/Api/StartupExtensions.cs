/*
 * Extension methods that Startup calls to set up the API. The service-collection methods bind the
 * "ApiSettings" and "Mongo" configuration sections into settings singletons and register the
 * database, path and base services, controllers, CORS, health checks, Swagger and AutoMapper. The
 * application-builder methods add the matching middleware, so HealthChecksUse and SwaggerUse rely
 * on HealthChecks and Swagger having registered their services first.
 */
using AutoMapper;
using HealthChecks.System;
using HealthChecks.UI.Client;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using System;
using System.Collections.Generic;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb.Api
{
    public static class StartupExtensions
    {
        public static IServiceCollection Api(this IServiceCollection services,
                                                    IConfigurationRoot configuration)
        {
            // Each settings object is bound once here and registered as that single instance, so
            // every consumer shares the values read at startup.
            var apiSettings = new ApiSettings();
            configuration.GetSection("ApiSettings").Bind(apiSettings);
            services.AddSingleton(apiSettings);

            var msSettings = new MongoSettings();
            configuration.GetSection("Mongo").Bind(msSettings);
            services.AddSingleton(msSettings);

            // Transient gives each resolution a new BbbDatabase, while PathService is one shared
            // instance.
            services.AddTransient<BbbDatabase>();
            services.AddSingleton<PathService>();

            // A null naming policy keeps JSON property names as declared instead of camelCase, so
            // "MeetingId" is written as "MeetingId".
            services.AddControllers()
                    .AddJsonOptions(options =>
                        options.JsonSerializerOptions.PropertyNamingPolicy = null);

            services.AddTransient<BaseServices>();
            // Only the CORS services are registered here; no policy is defined in this method.
            services.AddCors();
            return services;
        }
        public static void AppMetrics(this IServiceCollection services)
        {
        }

        public static void HealthChecks(this IServiceCollection services,
                                        IConfigurationRoot configuration)
        {
            var msSettings = new MongoSettings();
            configuration.GetSection("Mongo").Bind(msSettings);

            // The memory check trips above 100 MB allocated by the process, and each drive check
            // needs at least 10000 MB free on "/" and "/dev/shm".
            services.AddHealthChecks()
                .AddProcessAllocatedMemoryHealthCheck(maximumMegabytesAllocated: 100, "Memory", tags: new string[] { "process" })
                .AddDiskStorageHealthCheck(opt =>
                {
                    opt.AddDrive("/", 10000);
                    opt.AddDrive("/dev/shm", 10000);
                }, "Storage")
                .AddRedis("127.0.0.1", "Redis");

            services.AddHealthChecksUI("healthchecksdb", setup: null);
        }

        public static void HealthChecksUse(this IApplicationBuilder app, Microsoft.AspNetCore.Hosting.IWebHostEnvironment env)
        {
            // A predicate that is always true runs every registered check; "/health" returns the
            // default plain status.
            app.UseHealthChecks(new PathString("/health"), new HealthCheckOptions { Predicate = _ => true });
            // The UI response writer returns per-check JSON details, which is the format the
            // health checks UI reads.
            app.UseHealthChecks(new PathString("/healthz"), new Microsoft.AspNetCore.Diagnostics.HealthChecks.HealthCheckOptions()
            {
                Predicate = _ => true,
                ResponseWriter = UIResponseWriter.WriteHealthCheckUIResponse
            });
            app.UseHealthChecksUI();
        }

        public static void Swagger(this IServiceCollection services)
        {
            services.AddSwaggerGen(c =>
            {
                c.SchemaFilter<SwaggerFieldFilter>();
                // Register the Swagger generator, defining 1 or more Swagger documents
                c.SwaggerDoc("v1", new OpenApiInfo 
                { 
                    Version = "v1", Title = "Velvidor Bigbluebutton Extended API" 
                });
            });
        }

        public static void SwaggerUse(this IApplicationBuilder app, Microsoft.AspNetCore.Hosting.IWebHostEnvironment env)
        {
            // UseSwagger serves the document produced by the generator that Swagger registers.
            app.UseSwagger();
            app.UseSwaggerUI(c =>
            {
                // The endpoint path carries the "/velvidor" prefix, so the UI only finds the
                // document when the app is served under that base path.
                c.SwaggerEndpoint("/velvidor/swagger/v1/swagger.json", "Velvidor Bigbluebutton Extended API V1");
            });
        }

        public static void Mappers(this IServiceCollection services)
        {
            List<Profile> profiles = new List<Profile>();
            profiles.Add(new ModelProfiles());
            profiles.Add(new EntityProfiles());

            AddMapperProfiles(services, profiles);
            // This also scans the assembly that contains Startup for further profiles.
            services.AddAutoMapper(typeof(Startup));
        }

        /// <summary>
        /// Builds one mapper from the given profiles and registers it as a singleton IMapper; a
        /// null or empty list yields a mapper with no profiles.
        /// </summary>
        public static void AddMapperProfiles(IServiceCollection services, List<Profile> profiles)
        {
            var mapperConfiguration = new MapperConfiguration(mc =>
            {
                if (profiles != null && profiles.Count > 0)
                {
                    mc.AddProfiles(profiles);
                }
            });

            var mapper = mapperConfiguration.CreateMapper();
            services.AddSingleton(mapper);
        }
    }
}
