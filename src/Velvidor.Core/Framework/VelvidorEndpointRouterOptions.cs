using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Options;

namespace Microsoft.AspNetCore.Routing
{
    /// <summary>Endpoints that modules add while their services are registered, mapped once the app is built.</summary>
    public class VelvidorEndpointRouterOptions
    {
        public List<Action<EndpointRouteBuilderContext>> EndpointConfigureActions { get; } = new();
    }

    /// <summary>What an endpoint action maps on.</summary>
    public class EndpointRouteBuilderContext(IEndpointRouteBuilder endpoints)
    {
        public IEndpointRouteBuilder Endpoints { get; } = endpoints;
    }
}

namespace Velvidor
{
    public static class VelvidorEndpointRouterExtensions
    {
        /// <summary>Runs every endpoint action the modules added to <see cref="VelvidorEndpointRouterOptions"/>.</summary>
        public static IEndpointRouteBuilder MapVelvidorEndpoints(this IEndpointRouteBuilder endpoints)
        {
            var context = new EndpointRouteBuilderContext(endpoints);
            endpoints.ServiceProvider.GetRequiredService<IOptions<VelvidorEndpointRouterOptions>>().Value.EndpointConfigureActions.ForEach(action => action(context));
            return endpoints;
        }
    }
}
