/*
 * Overrides AppStartup's hooks for the campus apps. Builder reads settings only from examples.json
 * and environment variables. The Add overrides register the data layer, the campus services, the
 * live audit, Razor templates, a SQL Server reporting context and both access-token services. Last
 * come the core and campus mapper profiles.
 */
using System.IdentityModel.Tokens.Jwt;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Velvidor.Campus;
using Velvidor.Data;
using Velvidor.Extensions.Template;
using Velvidor.Live;
using Velvidor.Services.Reporting;

namespace Velvidor.Examples.Campus;

/// <summary>
/// The campus services on the apps' shared start (015 AppStartup), as the campus apps register them: TDb and its
/// services, the campus services (016), the session audit (AddLive), reporting over ReportingDb and Razor templates.
/// Settings: examples.json.
/// </summary>
public class CampusStartup : AppStartup<CampusStartup>
{
    public override string Key => "velvidor.examples.campus";
    public override string Version => "1.0.0";

    public CampusStartup(IWebHostEnvironment env, ILoggerFactory factory) : base(env, factory) { }

    public override IConfigurationBuilder Builder(IWebHostEnvironment env, ILoggerFactory factory, params string[] jsonFiles)
    {
        // Emptying the inbound claim map makes the JWT handler keep claim types as the token names
        // them, for example sub, instead of renaming them to long URI claim types.
        JwtSecurityTokenHandler.DefaultInboundClaimTypeMap.Clear();
        // examples.json is required (optional false) and is not watched for changes. Environment
        // variables are added after it, so a variable with the same key overrides the file.
        return new ConfigurationBuilder().SetBasePath(env.ContentRootPath).AddJsonFile("examples.json", false, false).AddEnvironmentVariables();
    }

    public override void AddDbServices(IServiceCollection services) => services.AddDbServices(Configuration);

    public override void AddCustomServices(IServiceCollection services)
    {
        services.AddCampusServices();
        services.AddLive(Configuration);
        services.AddScoped<ITemplateService, RazorTemplateService>();
        // ReportingDb runs on SQL Server with the TDb connection string from this same
        // configuration.
        services.AddDbContext<ReportingDb>(o => o.UseSqlServer(Configuration.GetConnectionString("TDb")));
        services.AddScoped<IReportService, ReportService>();
        services.AddAccessTokenService();
        // Registers AccessTokenService2 as a typed client, so it receives an HttpClient from the
        // HTTP client factory.
        services.AddHttpClient<AccessTokenService2>();
    }

    public override void AddMapperServices(IServiceCollection services)
        => AddMapperServices(services, CoreProfile.Profiles.Concat(CampusServiceCollection.Profiles).ToList(), typeof(CampusStartup));
}
