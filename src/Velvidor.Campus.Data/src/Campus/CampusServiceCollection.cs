/*
 * Registers the campus enrollment, group and teacher services for dependency injection and
 * supplies the AutoMapper profiles that the campus data layer's mappings need.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using Velvidor.Campus.Models;

namespace Velvidor.Campus
{
    public static class CampusServiceCollection
    {
        public static IServiceCollection AddCampusServices(this IServiceCollection services)
        {
            // Scoped lifetime gives one instance per scope, so these services are shared within a
            // request but not across requests.
            services.AddScoped<EnrollmentService>();
            services.AddScoped<GroupService>();
            services.AddScoped<TeacherService>();
            return services;
        }
        /// <summary>
        /// The getter builds a new list with new profile instances on every read, so each caller
        /// gets its own objects.
        /// </summary>
        public static List<Profile> Profiles => new List<Profile>()
        {
            new UnitMappers(),
            new CourseMappers(),
            new GroupMappers(),
            new EnrollmentMappers(),
            new TeacherMappers(),
            new UserMappers(),
            new Live.LiveMappers(),
        };
    }
}
