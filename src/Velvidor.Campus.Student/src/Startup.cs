/*
 * Configures the student site as an AppStartup by overriding its hooks. These cover the
 * configuration source, the database, tenancy options, custom services and mapper profiles. Every
 * tenancy option type is registered scoped. ExamSettings is bound from the configuration section
 * of the same name.
 */
using System.IdentityModel.Tokens.Jwt;
using Velvidor.Learning.ExamModule;
using Velvidor.Live.Perculus3;

namespace Velvidor.Campus.Student
{
    /// <summary>The student site: campus data, the tenant options its controllers and views read, exam logs, Perculus3.</summary>
    public class Startup : AppStartup<Startup>
    {
        public override string Key => "velvidor.campus.student";
        public override string Version => "1.0.0";

        public Startup(IWebHostEnvironment env, ILoggerFactory factory) : base(env, factory) { }

        /// <summary>appsettings.json (and environment variables) only: the shared settings folders are not used here.</summary>
        public override IConfigurationBuilder Builder(IWebHostEnvironment env, ILoggerFactory factory, params string[] jsonFiles)
        {
            // Clearing the inbound claim map keeps JWT claim names as they appear in the token,
            // instead of mapping them to the long URI claim types.
            JwtSecurityTokenHandler.DefaultInboundClaimTypeMap.Clear();
            // appsettings.json is required, so startup fails without it, and it is reloaded on
            // change. Environment variables are added later, so they override values from the
            // file.
            return new ConfigurationBuilder().SetBasePath(env.ContentRootPath).AddJsonFile("appsettings.json", false, true).AddEnvironmentVariables();
        }

        public override void AddDbServices(IServiceCollection services) => services.AddDbServices(Configuration);

        public override void AddTenancyOptions(IServiceCollection services)
        {
            // Each tenancy option registration gives one instance per request scope.
            services.AddScoped<ITenancyOptions<ModuleOptions>, TenancyOptions<ModuleOptions>>();
            services.AddScoped<ITenancyOptions<StudentOptions>, TenancyOptions<StudentOptions>>();
            services.AddScoped<ITenancyOptions<ExamOptions>, TenancyOptions<ExamOptions>>();
            services.AddScoped<ITenancyOptions<ContentOptions>, TenancyOptions<ContentOptions>>();
            services.AddScoped<ITenancyOptions<AssignmentOptions>, TenancyOptions<AssignmentOptions>>();
            services.AddScoped<ITenancyOptions<BbbOptions>, TenancyOptions<BbbOptions>>();
            services.AddScoped<ITenancyOptions<VClassOptions>, TenancyOptions<VClassOptions>>();
            services.AddThemeServices();
            services.AddScoped<ITenancyOptions<InfoOptions>, TenancyOptions<InfoOptions>>();
            services.AddScoped<ITenancyOptions<LayoutOptions>, TenancyOptions<LayoutOptions>>();
        }

        public override void AddCustomServices(IServiceCollection services)
        {
            services.SectionBindSingleton(Configuration, "ExamSettings", new ExamSettings());
            services.AddScoped<IExamLogger, MongoExamLogger>();
            services.AddScoped<IPerculus3Service, Perculus3Service>();
            // The answer endpoints ask for "StudentCookie": the student's sign-in cookie under that name.
            services.AddAuthentication().AddPolicyScheme("StudentCookie", null, o => o.ForwardDefault = "Cookies");
        }

        public override void AddMapperServices(IServiceCollection services) => AddMapperServices(services, CoreProfile.Profiles, typeof(Startup));
    }
}
