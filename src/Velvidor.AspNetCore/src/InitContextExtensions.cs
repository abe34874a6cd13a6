/*
 * Extension methods that pull framework services out of an `InitContext`'s service provider during
 * module initialization. The non-OrNull methods use `GetRequiredService`, which throws
 * `InvalidOperationException` when the service is not registered. `GetEnvironmentOrNull` uses
 * `GetService` and returns null instead, for hosts without a web environment. The builder getters
 * read `.Value` from an `IObjectAccessor<>` registration, so that accessor must be registered
 * before initialization. What the returned `Value` holds depends on when the accessor was filled.
 */
using Velvidor.DependencyInjection;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Velvidor
{
    /// <summary>
    /// A class contains extension methods for <see cref="InitContext"/>.
    /// </summary>
    public static class InitContextExtensions
    {
        /// <summary>
        /// Gets the <see cref="IApplicationBuilder"/> held by its object accessor.
        /// </summary>
        public static IApplicationBuilder GetApplicationBuilder(this InitContext context)
        {
            // `VelvidorAspNetCore.Services` registers this accessor through
            // `AddObjectAccessor<IApplicationBuilder>()`.
            return context.ServiceProvider.GetRequiredService<IObjectAccessor<IApplicationBuilder>>().Value;
        }

        /// <summary>
        /// Gets the <see cref="IHostApplicationBuilder"/> held by its object accessor.
        /// </summary>
        public static IHostApplicationBuilder GetHostApplicationBuilder(this InitContext context)
        {
            // Throws if no `IObjectAccessor<IHostApplicationBuilder>` has been registered.
            return context.ServiceProvider.GetRequiredService<IObjectAccessor<IHostApplicationBuilder>>().Value;
        }

        /// <summary>
        /// Gets <see cref="IWebHostEnvironment"/> service.
        /// </summary>
        public static IWebHostEnvironment GetEnvironment(this InitContext context)
        {
            return context.ServiceProvider.GetRequiredService<IWebHostEnvironment>();
        }

        /// <summary>
        /// Gets <see cref="IWebHostEnvironment"/> service or null if not registered.
        /// </summary>
        public static IWebHostEnvironment? GetEnvironmentOrNull(this InitContext context)
        {
            // `VelvidorAspNetCore.OnInit` calls this first and calls `GetEnvironment` only after
            // seeing a non-null result.
            return context.ServiceProvider.GetService<IWebHostEnvironment>();
        }

        /// <summary>
        /// Gets <see cref="IConfiguration"/> service.
        /// </summary>
        public static IConfiguration GetConfiguration(this InitContext context)
        {
            return context.ServiceProvider.GetRequiredService<IConfiguration>();
        }

        /// <summary>
        /// Gets <see cref="ILoggerFactory"/> service.
        /// </summary>
        public static ILoggerFactory GetLoggerFactory(this InitContext context)
        {
            return context.ServiceProvider.GetRequiredService<ILoggerFactory>();
        }
    }
}
