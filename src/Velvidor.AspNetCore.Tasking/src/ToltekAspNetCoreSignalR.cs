using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Velvidor.AspNetCore.SignalR;

namespace Velvidor;

/// <summary>
/// SignalR for the hubs of the modules. WebSocket clients cannot send headers, so on the hubs named in
/// <see cref="JwtHubsOptions"/> the bearer token is read from the "access_token" query value.
/// </summary>
[DependsOn(typeof(VelvidorAspNetCore))]
public class ToltekAspNetCoreSignalR : VelvidorModule
{
    public override string Name => "Toltek.AspNetCore.SignalR";

    public override void Services(ServiceContext context)
    {
        var hubs = context.Services.ExecutePreConfiguredActions(new JwtHubsOptions());
        context.Services.AddSignalR();
        context.Services.PostConfigureAll<JwtBearerOptions>(options =>
        {
            options.Events ??= new JwtBearerEvents();
            var received = options.Events.OnMessageReceived;
            options.Events.OnMessageReceived = async message =>
            {
                await received(message);
                string token = message.Request.Query["access_token"];
                if (string.IsNullOrEmpty(message.Token) && !string.IsNullOrEmpty(token)
                    && hubs.Hubs.Any(hub => message.Request.Path.StartsWithSegments("/" + hub)))
                    message.Token = token;
            };
        });
        // The endpoints added under the Toltek name are mapped with the Velvidor ones.
        context.Services.AddOptions<VelvidorEndpointRouterOptions>().Configure<IOptions<ToltekEndpointRouterOptions>>(
            (options, toltek) => options.EndpointConfigureActions.AddRange(toltek.Value.EndpointConfigureActions));
    }
}
