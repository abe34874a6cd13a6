/*
 * Gives the API controllers a shared base. The mapper, options, host environment and path service
 * are resolved lazily from the injected provider, so each is fetched only when a derived action
 * reads it.
 */
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Velvidor.AspNetCore.Controllers;
using Velvidor.DependencyInjection;

namespace Velvidor.Bbb.Api.Controllers;

[ApiController]
public abstract class BaseController<TController> : VelvidorControllerBase 
{
    public virtual IMapper Mapper => this.ServiceProvider.LazyGetRequiredService<IMapper>();
    public virtual VelvidorBbbOptions Options => this.ServiceProvider.LazyGetRequiredService<VelvidorBbbOptions>();
    public virtual IWebHostEnvironment Environment => this.ServiceProvider.LazyGetRequiredService<IWebHostEnvironment>();
    public virtual PathService PathService => this.ServiceProvider.LazyGetRequiredService<PathService>();



    public BaseController(ILazyServiceProvider serviceProvider) : base(serviceProvider)
    {
    }

    /// <summary>
    /// Hands the projection to AutoMapper's ProjectTo, so the mapping becomes part of the query
    /// itself instead of being applied after rows are loaded.
    /// </summary>
    public IQueryable<M> ProjectTo<M>(IQueryable query)
    {
        return Mapper.ProjectTo<M>(query);
    }

    /// <summary>
    /// These read through Options on each access rather than caching a copy.
    /// </summary>
    public string ServerId => this.Options.ServerId;
    public string ServerName => this.Options.ServerName;

    [ApiExplorerSettings(IgnoreApi = true)]
    public void Event(string ev)
    {
    }
}
