/*
 * Describes what a controller offers to shared code: access to the request, hosting and
 * configuration, tenancy and session services, mapping, logging, and the current company and user.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Velvidor.Campus;
using Velvidor.Campus.Models;
using Velvidor.Web;

namespace Velvidor;

public interface IController
{
    AppConfiguration App { get; }
    HttpRequest Request { get; }
    IWebHostEnvironment Hosting { get; }
    IConfiguration Configuration { get; }

    CompanyModel Company { get; }
    ISessionService SessionService { get; }

    IHttpContextAccessor HTA { get; }
    ITenancyService Tenancy { get; }
    global::AutoMapper.IMapper Mapper { get; }
    ILogger Logger { get; }

    int CompanyId { get; }

    /// <summary>
    /// Nullable, so callers must handle a request that has no user id.
    /// </summary>
    int? UserId { get; }
    string UserFullName { get; }
    Dictionary<string, string> TelemetryData();
}
