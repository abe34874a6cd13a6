/*
 * Adds a MapBbb extension that groups routes under /bbb2 behind JwtPolicy, then returns the
 * original builder.
 */
using Microsoft.AspNetCore.Routing;

namespace Velvidor.Bbb;

public static class BbbMaps { 

    public static IEndpointRouteBuilder MapBbb(this IEndpointRouteBuilder builder)
    {

        var group = builder.MapGroup("/bbb2")
                            .RequireAuthorization("JwtPolicy");


        return builder;
    }

}
