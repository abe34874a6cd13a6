using Microsoft.AspNetCore.Http;

namespace Velvidor.Tracing
{
    /// <summary>Gives the correlation id that ties together the logs of one request across services.</summary>
    public interface ICorrelationIdProvider
    {
        string Get();
    }
}

namespace Velvidor.AspNetCore.Tracing
{
    /// <summary>The X-Correlation-Id header of the current request, else the request's trace identifier.</summary>
    public class AspNetCoreCorrelationIdProvider(IHttpContextAccessor accessor) : Velvidor.Tracing.ICorrelationIdProvider
    {
        public const string HeaderName = "X-Correlation-Id";

        public string Get()
        {
            var context = accessor.HttpContext;
            if (context == null) return null;
            var id = context.Request.Headers[HeaderName].ToString();
            return string.IsNullOrEmpty(id) ? context.TraceIdentifier : id;
        }
    }

    /// <summary>Gives every request a correlation id (the caller's, or a new one) and returns it in the response header.</summary>
    public class VelvidorCorrelationIdMiddleware : IMiddleware
    {
        public Task InvokeAsync(HttpContext context, RequestDelegate next)
        {
            var id = context.Request.Headers[AspNetCoreCorrelationIdProvider.HeaderName].ToString();
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString("N");
                context.Request.Headers[AspNetCoreCorrelationIdProvider.HeaderName] = id;
            }
            context.Response.OnStarting(() =>
            {
                context.Response.Headers[AspNetCoreCorrelationIdProvider.HeaderName] = id;
                return Task.CompletedTask;
            });
            return next(context);
        }
    }
}
