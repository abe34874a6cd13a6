namespace Microsoft.AspNetCore.Routing;

/// <summary>The pre-rename name of <see cref="VelvidorEndpointRouterOptions"/>; its actions are mapped with those.</summary>
public class ToltekEndpointRouterOptions : VelvidorEndpointRouterOptions
{
}
