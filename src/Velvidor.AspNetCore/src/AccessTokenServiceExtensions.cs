/*
 * Registers `AccessTokenService` as the scoped `IAccessTokenService`, so each request scope gets
 * its own instance, and returns the collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor
{
    public static class AccessTokenServiceExtensions
    {
        public static IServiceCollection AddAccessTokenService(this IServiceCollection services)
        {
            services.AddScoped<IAccessTokenService, AccessTokenService>();
            return services;
        }
    }
}
