using System.Runtime;
using HealthChecks.System;
using Velvidor.AspNetCore;
using Microsoft.AspNetCore.Routing;
using Velvidor.AspNetCore.HealthChecks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Velvidor;

/// <summary>
/// This module represents the main entry point for integrating health checks functionality into an ASP.NET Core application.
/// It extends the <see cref="VelvidorModule"/> class and inherits necessary configuration and service integration capabilities.
/// </summary>
[DependsOn(typeof(VelvidorAspNetCore))]
public class VelvidorHealthChecks : VelvidorModule
{
    /// <summary>
    /// Defines the name of the module. 
    /// Overrides the base property to provide a specific name.
    /// </summary>
    public override string Name => "Velvidor.HealthChecks";


    /// <summary>
    /// Configures the services and initializes health checks based on the provided configuration options.
    /// </summary>
    /// <param name="context">The service context containing the service collection to which health checks will be added.</param>
    public override void Services(ServiceContext context)
    {
        var configuration = context.Services.GetConfiguration();

        // Binds the section for later IOptions consumers; the direct Get below is a separate
        // snapshot used only for registration.
        Configure<VelvidorHealthChecksOptions>(configuration.GetSection("HealthChecks"));

        // Get returns null when the "HealthChecks" section is absent, which is treated as
        // disabled.
        var options =
            configuration.GetSection("HealthChecks").Get<VelvidorHealthChecksOptions>();
        // When disabled, neither the checks nor the endpoints are registered, so /health and
        // /alive do not exist.
        if (options?.IsEnabled == true)
        {
            // Only the Velvidor SSL and disk checks are chained here, not the library SSL and disk
            // variants, so each Ssl and Storage entry is registered once.
            var healthChecks =
                context
                    .Services.AddDefaultHealthChecks(options)
                    .AddSqlServers(options, configuration)
                    .AddRedisHealthChecks(options, configuration)
                    .AddMongoDbHealthChecks(options, configuration)
                    .AddUrlGroupHealthChecks(options, configuration)
                    .AddSmtpHealthChecks(options, configuration)
                    .AddIdentityServerHealthChecks(options, configuration)
                    .AddCynoLorslHealthChecks(options, configuration)
                    .AddVelvidorDiskStorageHealthChecks(options, configuration)
                    .AddVerifyWritePermissionHealthChecks(options, configuration);
                

            // map request
            Configure<VelvidorEndpointRouterOptions>(options =>
            {
                // Endpoint mapping is deferred until the router runs its configure actions,
                // because routes cannot be mapped while services are being registered.
                options.EndpointConfigureActions.Add(endpoints =>
                {
                    endpoints.Endpoints.MapDefaultHealthChecks();
                });
            });
        }
    }
}
