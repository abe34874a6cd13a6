/*
 * Builds the request's relative URL by joining `PathBase`, `Path` and `QueryString`. Scheme and
 * host are left out, and each missing part counts as empty.
 */
using Microsoft.AspNetCore.Http;
using System.Text;

namespace Velvidor
{
    public static class VelvidorHttpContextExtensions
    {
        public static string BreadcrumbUrl(this HttpRequest request)
        {
            var pathBase  = request.PathBase.Value  ?? string.Empty;
            var path      = request.Path.Value      ?? string.Empty;
            var queryString     = request.QueryString.Value     ?? string.Empty;
            // Sizing the builder to the exact total avoids any regrowth. For example, "/app" +
            // "/orders" + "?page=2" gives a capacity of 18 and returns "/app/orders?page=2".
            var capacity  = pathBase.Length + path.Length + queryString.Length;
            return new StringBuilder(capacity)
                .Append(pathBase)
                .Append(path)
                .Append(queryString)
                .ToString();
        }
    }
}
