/*
 * Base view component that exposes the shared ComponentServices members and builds tenancy and
 * user context for derived components; ProjectTo and Project run AutoMapper projections using the
 * mapper's configuration.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Caching;
using Velvidor.Campus.Models;
using Velvidor.Platform.Abstractions;
using Velvidor.Web;
using Velvidor.Web.Abstractions.Extensions;
using Velvidor.Web.Extensions;

namespace Velvidor.Platform.Components;

public abstract partial class TComponent : ViewComponent
{
    private ComponentServices Services;

    protected IMapper Mapper => Services.Mapper;
    protected ITenancyOptions<CompanyModel> Company => Services.Company;
    protected ICacheService Cache => Services.Cache;
    protected ISessionService Session => Services.Session;

    public TComponent(
        ComponentServices services
        )
    {
        this.Services = services;
    }

    public IQueryable<T> ProjectTo<T>(IQueryable query, object parameters = null!)
        => query.ProjectTo<T>(this.Mapper.ConfigurationProvider, parameters);

    /// <summary>
    /// Returns the first projected row, or the default value when the query yields none.
    /// </summary>
    public T? Project<T>(IQueryable query, object parameters = null!)
        => this.ProjectTo<T>(query, parameters).FirstOrDefault();

    public bool UnitsAll => UserClaimsPrincipal.UnitsAll();
    /// <summary>
    /// Builds a new filter on each read from the current company, user, role and units values.
    /// </summary>
    public IUserFilter Filter => new UserFilter
    {
        CompanyId = CompanyId,
        UserId = UserId,
        RoleId = RoleId,
        UnitsAll = UnitsAll
    };

    /// <summary>
    /// Throws InvalidCastException if the tenancy options value is not a TenancyOption.
    /// </summary>
    public int CompanyId => ((TenancyOption)Company.Value).CompanyId;
    public int? UserId => UserClaimsPrincipal.UserId2();
}
