/*
 * Registers AutoMapper in two ways. One is a singleton IMapper built from the model and entity
 * profiles listed here. The other is AutoMapper's assembly scan based on the Startup type.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;

namespace Velvidor.Bbb.Api
{
    public static class StartupMappers
    {

        public static void AppMappers(this IServiceCollection services)
        {
            var p = new List<Profile>();
            p.Add(new ModelProfiles());
            p.Add(new EntityProfiles());

            services.AddMapperProfiles(p);
            services.AddAutoMapper(typeof(Startup));
        }

        public static void AddMapperProfiles(this IServiceCollection services, List<Profile> profiles)
        {
            // Builds the configuration once. A null or empty list yields a mapper with no
            // profiles.
            var mapperConfig = new MapperConfiguration(mc =>
            {
                if (profiles != null && profiles.Count > 0)
                {
                    mc.AddProfiles(profiles);
                }
            });

            IMapper mapper = mapperConfig.CreateMapper();
            // The same IMapper instance is shared for the application's lifetime.
            services.AddSingleton(mapper);
        }
    }
}
