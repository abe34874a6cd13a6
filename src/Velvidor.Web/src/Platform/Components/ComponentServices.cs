/*
 * Bundles the mapper, tenancy options, cache and session service so that components such as
 * TComponent can take them as one constructor dependency.
 */
using AutoMapper;
using Microsoft.Extensions.Options;
using Velvidor.Caching;
using Velvidor.Campus.Models;

namespace Velvidor.Platform.Components;

public class ComponentServices
{
    public readonly IMapper Mapper;
    public readonly ITenancyOptions<CompanyModel> Company;
    public readonly ICacheService Cache;
    public readonly Velvidor.Web.ISessionService Session;

    /// <summary>
    /// The parameter order puts session before cache, unlike the field order.
    /// </summary>
    public ComponentServices(IMapper mapper, ITenancyOptions<CompanyModel> company, Velvidor.Web.ISessionService session, ICacheService cache)
    {
        Mapper = mapper;
        Company = company;
        Cache = cache;
        Session = session;
    }
}
