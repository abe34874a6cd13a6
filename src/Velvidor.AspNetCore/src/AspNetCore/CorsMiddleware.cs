/*
 * Adds CORS headers to responses for requests whose Origin is in the configured allowed list, and
 * answers their preflight OPTIONS requests directly with 204; all other requests go on to the next
 * middleware.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Velvidor.AspNetCore
{
    public class CorsMiddleware
    {
        private readonly RequestDelegate _next;

        public CorsMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public Task Invoke(HttpContext httpContext, IOptions<VelvidorAspNetCoreOptions> options)
        {
            // A null Cors section counts as no match; several Origin values join with commas and
            // so match no single listed entry.
            if(httpContext.Request.Headers.TryGetValue("Origin", out StringValues origin) && (options.Value.Cors?.Origins.Contains(origin.ToString()) ?? false))
            {
                // TryAdd keeps any value an earlier step already set.
                httpContext.Response.Headers.TryAdd("Access-Control-Allow-Credentials", "true");
                httpContext.Response.Headers.TryAdd("Access-Control-Allow-Headers", "DNT,X-CustomHeader,Keep-Alive,User-Agent,X-Requested-With,If-Modified-Since,Cache-Control,Content-Type,X-SignalR-User-Agent");
                httpContext.Response.Headers.TryAdd("Access-Control-Allow-Methods", "POST,GET,OPTIONS");
                // The origin is echoed rather than "*", because browsers refuse a wildcard origin
                // when credentials are allowed.
                httpContext.Response.Headers.TryAdd("Access-Control-Allow-Origin", origin);

                if (httpContext.Request.Method == "OPTIONS")
                {
                    httpContext.Response.StatusCode = 204;
                    return httpContext.Response.WriteAsync(string.Empty);
                }
            }           

            return _next(httpContext);
        }
    }

    public static class CorsMiddlewareExtensions
    {
        public static IApplicationBuilder UseCorsMiddleware(this IApplicationBuilder builder)
        {
            // Must be added to the pipeline before the endpoints whose responses need these
            // headers.
            return builder.UseMiddleware<CorsMiddleware>();
        }
    }
}
