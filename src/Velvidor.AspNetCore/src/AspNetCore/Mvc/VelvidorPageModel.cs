/*
 * Razor PageModel base that resolves its services through an ILazyServiceProvider instead of
 * taking each one as a constructor argument.
 */
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Logging;
using Velvidor;
using Velvidor.DependencyInjection;

namespace Velvidor.AspNetCore.Mvc
{

    public class VelvidorPageModel<TPage> : PageModel, IVelvidorPageModel
    {
        /// <summary>
        /// The logger is fetched from the provider on each access, with TPage as its log category.
        /// </summary>
        public new ILogger Logger => ServiceProvider.LazyGetRequiredService<ILogger<TPage>>() ;
        public ILazyServiceProvider ServiceProvider { get; }
        public VelvidorPageModel(ILazyServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }
    }
}
