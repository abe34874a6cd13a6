/*
 * Gives tenant-scoped services a shared base: TenantService keeps a TenantServices bundle of
 * configuration, mapper, cache, tenant options, session and logger, and reads the current user and
 * company from it. The generic bundle takes a logger typed to the concrete service, so log entries
 * are categorised under that service's type.
 */
using AutoMapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Security.Claims;
using Velvidor.Caching;
using Velvidor.Web;

namespace Velvidor.Services
{
    public abstract class TenantService<TService> where TService : ITenantService
    {
        public TenantServices<TService> Services;
        /// <summary>
        /// Logger and Mapper have no null-conditionals, so they throw when Services is null, unlike
        /// the user and company properties.
        /// </summary>
        public ILogger Logger => Services.Logger;
        public IMapper Mapper => Services.Mapper;
        public TenantService(TenantServices<TService> services)
        {
            Services = services;
        }
        /// <summary>
        /// Comparing with true makes a missing session, principal or identity count as
        /// unauthenticated.
        /// </summary>
        public bool UserAuthenticated => User?.Identity?.IsAuthenticated == true;
        public ClaimsPrincipal User => Services?.Session?.Principal;
        public int? UserId => User?.UserId();
        public string UserFullName => User?.FullName();

        /// <summary>
        /// Falls back to company 1 when any link in the chain is null, while CompanyKey and
        /// CompanyName yield null.
        /// </summary>
        public int CompanyId => Services?.Tenant?.Value?.CompanyId ?? 1;
        public string CompanyKey => Services?.Tenant?.Value?.CompanyKey;
        public string CompanyName => Services?.Tenant?.Value?.CompanyName;

    }

    public class TenantServices
    {
        public IConfiguration Configuration;
        public IMapper Mapper;
        public ICacheService Cache;
        public ITenancyOptions<CompanyModel> Tenant;
        public ISessionService Session;
        public ILogger Logger;


        public TenantServices(IConfiguration configuration, IMapper mapper, ICacheService cache, ITenancyOptions<CompanyModel> tenant, ISessionService session, ILogger logger)
        {
            Configuration = configuration;
            Mapper = mapper;
            Cache = cache;
            Tenant = tenant;
            Session = session;
            Logger = logger;
        }
    }

    public class TenantServices<TService> : TenantServices
        where TService : ITenantService
    {
        public TenantServices(IConfiguration configuration, IMapper mapper, ICacheService cache, ITenancyOptions<CompanyModel> tenant, ISessionService session, ILogger<TService> logger)
            : base(configuration, mapper, cache, tenant, session, logger)
        {
            Configuration = configuration;
            Mapper = mapper;
            Cache = cache;
            Tenant = tenant;
            Session = session;
            Logger = logger;
        }
    }

}
