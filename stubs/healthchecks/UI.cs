// Stand-in for AspNetCore.HealthChecks.UI: /healthchecks-api reports this app's own checks, run in process,
// and /healthchecks-ui is a page that shows it.
using System.Text.Json;
using HealthChecks.UI.Core;
using HealthChecks.UI.Configuration;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace HealthChecks.UI.Configuration
{
    public class Settings;
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class HealthChecksUIServiceCollectionExtensions
    {
        /// <summary>
        /// Registers nothing and never calls setup, so the settings are discarded; the library's
        /// version registers the UI's storage and a collector that polls the configured health
        /// endpoints.
        /// </summary>
        public static IServiceCollection AddHealthChecksUI(this IServiceCollection services, string databaseName = "healthchecksdb", Action<Settings> setup = null) => services;
    }
}

namespace Microsoft.AspNetCore.Builder
{
    public static class HealthChecksUIApplicationBuilderExtensions
    {
        public static IApplicationBuilder UseHealthChecksUI(this IApplicationBuilder app)
        {
            app.Map("/healthchecks-api", a => a.Run(async http =>
            {
                var report = UIHealthReport.CreateFrom(await http.RequestServices.GetRequiredService<HealthCheckService>().CheckHealthAsync(http.RequestAborted));
                await http.Response.WriteAsJsonAsync(new[] { new { name = "self", uri = (string)null, lastExecuted = DateTime.UtcNow, status = report.Status.ToString(), entries = report.Entries } }, Json);
            }));
            app.Map("/healthchecks-ui", a => a.Run(http => { http.Response.ContentType = "text/html"; return http.Response.WriteAsync(Page); }));
            return app;
        }

        static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web) { Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() } };

        const string Page = """
<!DOCTYPE html><html><head><meta charset="utf-8"><title>Health Checks UI</title></head><body>
<h1>Health Checks</h1><div id="c">Loading...</div>
<script>
fetch('healthchecks-api').then(r => r.json()).then(list => {
  document.getElementById('c').innerHTML = list.map(x => '<h2>' + x.name + ': ' + x.status + '</h2><table border="1"><tr><th>Check</th><th>Status</th><th>Description</th></tr>' +
    Object.entries(x.entries || {}).map(([k, v]) => '<tr><td>' + k + '</td><td>' + v.status + '</td><td>' + (v.description || '') + '</td></tr>').join('') + '</table>').join('');
});
</script></body></html>
""";
    }
}
