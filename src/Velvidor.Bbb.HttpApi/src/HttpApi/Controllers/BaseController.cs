/*
 * Abstract base for API controllers that admits only requests passing the "JwtPolicy"
 * authorization policy. It gives derived controllers the mapper, bound options, hosting
 * environment and path helper, each fetched from the injected lazy service provider when read. It
 * also exposes server identity values taken from the options.
 */
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Velvidor.AspNetCore.Controllers;
using Velvidor.Bbb.ApiClient;
using Velvidor.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;

namespace Velvidor.Bbb.HttpApi.Controllers
{
    [ApiController]
    [Authorize(Policy = "JwtPolicy")]
    public abstract class BaseController<TController> : VelvidorControllerBase
    {

        /// <summary>
        /// Expression-bodied, so the service is requested from ServiceProvider on each read rather
        /// than at construction.
        /// </summary>
        public virtual IMapper Mapper => ServiceProvider.LazyGetRequiredService<IMapper>();

        public virtual IOptions<VelvidorBbbOptions> Options => ServiceProvider.LazyGetRequiredService<IOptions<VelvidorBbbOptions>>();

        public virtual IWebHostEnvironment Environment => ServiceProvider.LazyGetRequiredService<IWebHostEnvironment>();

        public virtual IPathHelper PathService => ServiceProvider.LazyGetRequiredService<IPathHelper>();

        public BaseController(ILazyServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        /// <summary>
        /// AutoMapper builds a Select expression into the query, so the mapping runs inside the
        /// query provider instead of on loaded entities.
        /// </summary>
        public IQueryable<M> ProjectTo<M>(IQueryable query)
        {
            return Mapper.ProjectTo<M>(query);
        }

        /// <summary>
        /// Both values are read from Options.Value on every access.
        /// </summary>
        public string ServerId => Options.Value.ServerId;
        public string ServerName => Options.Value.ServerName;

        [ApiExplorerSettings(IgnoreApi = true)]
        public void Event(string ev)
        {

        }

    }
}
