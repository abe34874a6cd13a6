// Stand-in for AspNetCore.HealthChecks.UI: /healthchecks-api reports the state of each configured health endpoint
// (section "HealthChecksUI": HealthChecks [{Name, Uri}]; none configured: this app's own checks, run in process),
// and /healthchecks-ui is a page that shows it.
using System.Text.Json;
using HealthChecks.UI.Core;
using HealthChecks.UI.Configuration;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Options;

namespace HealthChecks.UI.Configuration
{
    public class HealthCheckSetting
    {
        public string Name { get; set; }
        public string Uri { get; set; }
    }

    public class Settings
    {
        public List<HealthCheckSetting> HealthChecks { get; set; } = new();
        public Settings AddHealthCheckEndpoint(string name, string uri) { HealthChecks.Add(new() { Name = name, Uri = uri }); return this; }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class HealthChecksUIServiceCollectionExtensions
    {
        public static IServiceCollection AddHealthChecksUI(this IServiceCollection services, string databaseName = "healthchecksdb", Action<Settings> setup = null)
        {
            services.AddOptions<Settings>().BindConfiguration("HealthChecksUI").Configure(s => setup?.Invoke(s));
            services.AddHttpClient();
            return services;
        }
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
                var settings = http.RequestServices.GetRequiredService<IOptions<Settings>>().Value;
                var list = new List<object>();
                if (settings.HealthChecks.Count == 0)
                {
                    var report = await http.RequestServices.GetRequiredService<HealthCheckService>().CheckHealthAsync(http.RequestAborted);
                    list.Add(Execution("self", null, JsonSerializer.SerializeToElement(UIHealthReport.CreateFrom(report), Json)));
                }
                var client = http.RequestServices.GetRequiredService<IHttpClientFactory>().CreateClient();
                foreach (var check in settings.HealthChecks)
                {
                    var uri = new Uri(new Uri($"{http.Request.Scheme}://{http.Request.Host}{http.Request.PathBase}/"), check.Uri);
                    JsonElement body;
                    try { body = JsonDocument.Parse(await client.GetStringAsync(uri.ToString(), http.RequestAborted)).RootElement; }
                    catch (Exception ex) { body = JsonSerializer.SerializeToElement(new { status = "Unhealthy", entries = new { endpoint = new { status = "Unhealthy", description = ex.Message } } }); }
                    list.Add(Execution(check.Name, uri.ToString(), body));
                }
                await http.Response.WriteAsJsonAsync(list);
            }));
            app.Map("/healthchecks-ui", a => a.Run(http => { http.Response.ContentType = "text/html"; return http.Response.WriteAsync(Page); }));
            return app;
        }

        static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web) { Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() } };

        static object Execution(string name, string uri, JsonElement report) => new
        {
            name, uri, lastExecuted = DateTime.UtcNow,
            status = report.TryGetProperty("status", out var s) ? s.ToString() : "Unhealthy",
            entries = report.TryGetProperty("entries", out var e) ? e : default
        };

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
