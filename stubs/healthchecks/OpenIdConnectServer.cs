// Stand-in for AspNetCore.HealthChecks.OpenIdConnectServer (not served): the sign-in server's discovery document check.
using System.Text.Json;
using HealthChecks.IdSvr;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace HealthChecks.IdSvr
{
    /// <summary>Reads the server's discovery document: healthy when it answers with issuer, authorization and key endpoints.</summary>
    public class IdSvrHealthCheck(Uri discovery) : IHealthCheck
    {
        static readonly HttpClient Http = new();

        public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            try
            {
                using var response = await Http.GetAsync(discovery, cancellationToken);
                if (!response.IsSuccessStatusCode)
                    return new HealthCheckResult(context.Registration.FailureStatus, $"Discover endpoint is not responding with 200 OK, the current status is {response.StatusCode}");
                using var document = JsonDocument.Parse(await response.Content.ReadAsStringAsync(cancellationToken));
                var missing = new[] { "issuer", "authorization_endpoint", "jwks_uri" }.Where(k => !document.RootElement.TryGetProperty(k, out _)).ToList();
                return missing.Count == 0 ? HealthCheckResult.Healthy()
                    : new HealthCheckResult(context.Registration.FailureStatus, "Invalid discovery response, missing " + string.Join(", ", missing));
            }
            catch (Exception ex)
            {
                return new HealthCheckResult(context.Registration.FailureStatus, exception: ex);
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class IdSvrHealthCheckBuilderExtensions
    {
        /// <summary>
        /// isDynamicOpenIdProvider is ignored here; the library uses it to decide whether the
        /// discovery document must also list the response types a dynamic provider supports.
        /// </summary>
        public static IHealthChecksBuilder AddOpenIdConnectServer(this IHealthChecksBuilder builder, Uri oidcSvrUri,
            string discoverConfigSegment = ".well-known/openid-configuration", bool isDynamicOpenIdProvider = false,
            string name = "oidcserver", HealthStatus? failureStatus = null, IEnumerable<string> tags = null, TimeSpan? timeout = null)
        {
            var discovery = new Uri(new Uri(oidcSvrUri.ToString().TrimEnd('/') + "/"), discoverConfigSegment);
            return builder.Add(new HealthCheckRegistration(name ?? "oidcserver", _ => new IdSvrHealthCheck(discovery), failureStatus, tags, timeout));
        }
    }
}
