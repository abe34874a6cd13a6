/*
 * Reaches the current `HttpContext` through the registered `IHttpContextAccessor`. The result is
 * null outside a request.
 */
using Velvidor.DependencyInjection;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor
{
    public static class ServiceProviderAccessorExtensions
    {
        public static HttpContext? GetHttpContext(this IServiceProviderAccessor serviceProviderAccessor)
        {
            return serviceProviderAccessor.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext;
        }
    }
}
