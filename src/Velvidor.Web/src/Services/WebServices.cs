using Microsoft.Extensions.DependencyInjection;
using System.Text.Encodings.Web;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Velvidor.Caching;
using Velvidor.Services.Storage;
using Velvidor.Web;

namespace Velvidor.Services;

/// <summary>The services every controller uses, taken from the request's scope when first read.</summary>
public class WebServices
{
    protected readonly IServiceProvider Provider;

    public WebServices(IServiceProvider provider) => Provider = provider;

    private T Get<T>() => Provider.GetRequiredService<T>();

    public AppConfiguration App => Get<IOptions<AppConfiguration>>().Value;
    public ICacheService Cache => Get<ICacheService>();
    public IStorageService Storage => Get<IStorageService>();
    public IWebHostEnvironment Hosting => Get<IWebHostEnvironment>();
    public IConfiguration Configuration => Get<IConfiguration>();
    public ITenancyOptions<CompanyModel> TenancyOptions => Get<ITenancyOptions<CompanyModel>>();
    public ISessionService SessionService => Get<ISessionService>();
    public IHttpContextAccessor HTA => Get<IHttpContextAccessor>();
    public ITenancyService Tenancy => Get<ITenancyService>();
    public UrlEncoder UrlEncoder => Get<UrlEncoder>();
    public IStringLocalizer Localizer => Get<IStringLocalizer>();
    public IMapper Mapper => Get<IMapper>();
    /// <summary>Logs under the controller's type when built as WebServices&lt;T&gt;.</summary>
    public ILogger Logger => Get<ILoggerFactory>().CreateLogger(LoggerType);
    protected virtual Type LoggerType => typeof(WebServices);
}

/// <summary>The controller services of controller T; logs under T.</summary>
public class WebServices<T> : WebServices
{
    public WebServices(IServiceProvider provider) : base(provider) { }
    protected override Type LoggerType => typeof(T);
}

/// <summary>Scoped container registered beside WebServices; nothing reads members of it.</summary>
public class CoreServices
{
}

/// <summary>Scoped container registered beside WebServices; nothing reads members of it.</summary>
public class IdentityServices
{
}
