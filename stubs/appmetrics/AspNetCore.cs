// Stand-in for App.Metrics.AspNetCore (Tracking, Endpoints, Mvc) and App.Metrics.Extensions.DependencyInjection/Hosting:
// registers an IMetricsRoot, tracks every request (active count, transaction timer per route, errors), serves
// /metrics (JSON), /metrics-text (text) and /env, and runs the root's reporters at their flush intervals.
using System.Diagnostics;
using System.Text.RegularExpressions;
using App.Metrics;
using App.Metrics.AspNetCore;
using App.Metrics.Counter;
using App.Metrics.Formatters.Ascii;
using App.Metrics.Formatters.Json;
using App.Metrics.Meter;
using App.Metrics.Timer;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace App.Metrics.AspNetCore
{
    /// <summary>Options of the request tracking middleware (section "MetricsWebTrackingOptions").</summary>
    public class MetricsWebTrackingOptions
    {
        /// <summary>
        /// Only the ignored route patterns exist in this stub; the real App.Metrics options also
        /// hold Apdex, ignored status code and OAuth2 client tracking settings, none of which this
        /// middleware applies.
        /// </summary>
        public List<string> IgnoredRoutesRegexPatterns { get; set; } = new();
    }

    /// <summary>Counts each request: active requests, a transaction timer per route and the failed requests.</summary>
    public class MetricsTrackingMiddleware
    {
        public const string RouteKey = "__App.Metrics.CurrentRouteName__";
        const string Context = "Application.HttpRequests";
        static readonly CounterOptions Active = new() { Context = Context, Name = "Active", MeasurementUnit = Unit.Custom("Active Requests") };
        static readonly MeterOptions Errors = new() { Context = Context, Name = "Errors", MeasurementUnit = Unit.Requests };
        readonly RequestDelegate next;
        readonly IMetrics metrics;
        readonly Regex[] ignored;

        public MetricsTrackingMiddleware(RequestDelegate next, IMetrics metrics, IOptions<MetricsWebTrackingOptions> options)
        {
            this.next = next;
            this.metrics = metrics;
            ignored = options.Value.IgnoredRoutesRegexPatterns.Select(p => new Regex(p, RegexOptions.IgnoreCase)).ToArray();
        }

        public async Task Invoke(HttpContext http)
        {
            var path = http.Request.Path.Value ?? "/";
            if (ignored.Any(r => r.IsMatch(path.TrimStart('/')))) { await next(http); return; }
            metrics.Measure.Counter.Increment(Active);
            var watch = Stopwatch.StartNew();
            try { await next(http); }
            catch { http.Response.StatusCode = 500; throw; }
            finally
            {
                metrics.Measure.Counter.Decrement(Active);
                var route = http.Items.TryGetValue(RouteKey, out var r) && r is string s ? s
                    : (http.GetEndpoint() as RouteEndpoint)?.RoutePattern.RawText ?? path;
                var tags = new MetricTags("route", http.Request.Method + " " + route);
                metrics.Provider.Timer.Instance(new TimerOptions { Context = Context, Name = "Transactions", MeasurementUnit = Unit.Requests }, tags)
                    .Record(watch.ElapsedMilliseconds, TimeUnit.Milliseconds);
                if (http.Response.StatusCode >= 500)
                    metrics.Measure.Meter.Mark(Errors, new MetricTags(new[] { "route", "http_status_code" }, new[] { tags.Values[0], http.Response.StatusCode.ToString() }));
            }
        }
    }

    /// <summary>Stores the MVC route template of the action, which the tracking middleware uses as the route tag.</summary>
    public class MetricsResourceFilter : IResourceFilter
    {
        public void OnResourceExecuting(ResourceExecutingContext context)
        {
            var template = context.ActionDescriptor.AttributeRouteInfo?.Template;
            if (template != null) context.HttpContext.Items[MetricsTrackingMiddleware.RouteKey] = template;
        }
        public void OnResourceExecuted(ResourceExecutedContext context) { }
    }

    /// <summary>Runs each reporter of the metrics root every FlushInterval for the lifetime of the host.</summary>
    public class AppMetricsReportingHostedService : BackgroundService
    {
        readonly IMetricsRoot metrics;
        readonly ILogger logger;
        public AppMetricsReportingHostedService(IMetricsRoot metrics, ILogger<AppMetricsReportingHostedService> logger) { this.metrics = metrics; this.logger = logger; }

        protected override Task ExecuteAsync(CancellationToken token) => Task.WhenAll(metrics.Reporters.Select(async reporter =>
        {
            var interval = reporter.FlushInterval > TimeSpan.Zero ? reporter.FlushInterval : TimeSpan.FromSeconds(10);
            while (!token.IsCancellationRequested)
            {
                try { await Task.Delay(interval, token); } catch (OperationCanceledException) { return; }
                try
                {
                    var data = reporter.Filter == null ? metrics.Snapshot.Get() : metrics.Snapshot.Get(reporter.Filter);
                    if (!await reporter.FlushAsync(data, token)) logger.LogWarning("Metrics reporter {Reporter} failed to flush", reporter.GetType().Name);
                }
                catch (Exception ex) when (!token.IsCancellationRequested) { logger.LogWarning(ex, "Metrics reporter {Reporter} failed", reporter.GetType().Name); }
            }
        }));
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AppMetricsServiceCollectionExtensions
    {
        /// <summary>Registers the built metrics root as IMetricsRoot and IMetrics.</summary>
        public static IServiceCollection AddMetrics(this IServiceCollection services, IMetricsRoot metrics)
        {
            services.AddSingleton(metrics);
            services.AddSingleton<IMetrics>(metrics);
            return services;
        }

        public static IServiceCollection AddMetricsTrackingMiddleware(this IServiceCollection services, IConfiguration configuration)
        {
            services.Configure<MetricsWebTrackingOptions>(configuration.GetSection(nameof(MetricsWebTrackingOptions)));
            return services;
        }

        /// <summary>
        /// Registers nothing in this stub, unlike App.Metrics, which configures the endpoint
        /// options and formatters here; UseMetricsAllEndpoints in this stub needs only the
        /// IMetricsRoot registered by AddMetrics.
        /// </summary>
        public static IServiceCollection AddMetricsEndpoints(this IServiceCollection services) => services;

        public static IServiceCollection AddMetricsReportingHostedService(this IServiceCollection services)
            => services.AddHostedService<AppMetricsReportingHostedService>();

        /// <summary>Tags the tracked requests with the MVC route template of their action.</summary>
        public static IMvcBuilder AddMetrics(this IMvcBuilder mvc)
            => mvc.AddMvcOptions(o => o.Filters.Add(new MetricsResourceFilter()));
    }
}

namespace Microsoft.AspNetCore.Builder
{
    public static class AppMetricsApplicationBuilderExtensions
    {
        /// <summary>/metrics (JSON), /metrics-text (plain text) and /env (environment information).</summary>
        public static IApplicationBuilder UseMetricsAllEndpoints(this IApplicationBuilder app)
        {
            var root = app.ApplicationServices.GetRequiredService<IMetricsRoot>();
            app.Map("/metrics", a => a.Run(h => Write(h, "application/vnd.appmetrics.metrics+json", s => new MetricsJsonOutputFormatter().WriteAsync(s, root.Snapshot.Get(), h.RequestAborted))));
            app.Map("/metrics-text", a => a.Run(h => Write(h, "text/plain", s => new MetricsTextOutputFormatter().WriteAsync(s, root.Snapshot.Get(), h.RequestAborted))));
            app.Map("/env", a => a.Run(h => Write(h, "text/plain", s => root.DefaultOutputEnvFormatter.WriteAsync(s, root.EnvironmentInfo, h.RequestAborted))));
            return app;
        }

        public static IApplicationBuilder UseMetricsAllMiddleware(this IApplicationBuilder app)
            => app.UseMiddleware<MetricsTrackingMiddleware>();

        static async Task Write(HttpContext http, string type, Func<Stream, Task> write)
        {
            http.Response.ContentType = type;
            var buffer = new MemoryStream();
            await write(buffer); // the formatters close the stream; ToArray still reads it
            await http.Response.Body.WriteAsync(buffer.ToArray());
        }
    }
}
