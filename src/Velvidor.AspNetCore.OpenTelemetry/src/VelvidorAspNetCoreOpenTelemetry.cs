/*
 * Wires ASP.NET Core into the telemetry modules: PreServices registers metric and tracing
 * instrumentation against the provider builders, Services optionally registers HTTP logging
 * services, and OnInit adds the matching middleware. The OpenTelemetry:UseHttpLogging flag is read
 * in both Services and OnInit, so the services and the middleware are switched on together. The
 * attributes declare the ASP.NET Core and OpenTelemetry modules as dependencies.
 */
using Velvidor.OpenTelemetry;
using OpenTelemetry.Metrics;
using OpenTelemetry.Trace;
using Microsoft.AspNetCore.Http.Features;
using OpenTelemetry.Instrumentation.AspNetCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.HttpLogging;
using Microsoft.Extensions.Configuration;
using Serilog;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Builder;


namespace Velvidor;

/// <summary>
/// VelvidorAspNetCoreOpenTelemetry
/// </summary>
[DependsOn(typeof(VelvidorAspNetCore))]
[DependsOn(typeof(VelvidorOpenTelemetry))]
public class VelvidorAspNetCoreOpenTelemetry : VelvidorModule
{

    /// <summary>
    /// 名称
    /// </summary>
    public override string Name => "Velvidor.AspNetCore.OpenTelemetry";


    /// <summary>
    /// PreServices
    /// </summary>
    /// <param name="context">服务上下文</param>
    public override void PreServices(ServiceContext context)
    {
        var configuration = context.Services.GetConfiguration();
#pragma warning disable IDE0017 // 简化对象初始化
        // These defaults apply when the configuration has no OpenTelemetry section.
        var options = new VelvidorOpenTelemetryOptions
        {
        };
#pragma warning restore IDE0017 // 简化对象初始化
        if (configuration.GetSection("OpenTelemetry").Exists())
        {
            // Binds the whole section, so keys such as UsePrometheusExporter and TracingEnabled
            // map onto the options.
            options = configuration.GetSection("OpenTelemetry").Get<VelvidorOpenTelemetryOptions>();
        }

        PreConfigure<MeterProviderBuilder>(metrics =>
        {
            metrics.AddAspNetCoreInstrumentation()
                .AddHttpClientInstrumentation();
            // The lambda captures options, so the flag is read when the builder action runs.
            if (options.UsePrometheusExporter)
            {
                metrics.AddPrometheusExporter();
            }
        });
        PreConfigure<TracerProviderBuilder>(tracing =>
        {
            tracing.AddHttpClientInstrumentation().AddAspNetCoreInstrumentation();
            // ASP.NET Core tracing instrumentation is added regardless; this flag only controls
            // whether its options are bound from the AspNetCoreInstrumentation section.
            if (options.TracingEnabled)
            {
                context.Services.Configure<AspNetCoreTraceInstrumentationOptions>(configuration.GetSection("AspNetCoreInstrumentation"));

            }
        });
    }

    /// <summary>
    /// Services
    /// </summary>
    /// <param name="context">服务上下文</param>
    public override void Services(ServiceContext context)
    {
        var configuration = context.Services.GetConfiguration();
        // GetValue<bool> yields false when the key is missing, so HTTP logging is off by default.
        if (configuration.GetValue<bool>("OpenTelemetry:UseHttpLogging"))
        {
            context.Services.AddHttpLogging(logging =>
            {
                // Customize HTTP logging here.
                logging.LoggingFields = HttpLoggingFields.All;
                // HTTP logging redacts response headers not listed, so this custom header is
                // logged with its value.
                logging.ResponseHeaders.Add("VelvidorResponseHeader");
            });
        }
    }
    /// <summary>
    /// OnInit
    /// </summary>
    /// <param name="context">初始化上下文</param>
    public override void OnInit(InitContext context)
    {
        var app = context.GetApplicationBuilder();
        var configuration = context.GetConfiguration();
        if (configuration.GetValue<bool>("OpenTelemetry:UseHttpLogging"))
        {
            // Relies on the services that Services registered under the same flag.
            app.UseHttpLogging();
        }
        if (configuration.GetValue<bool>("OpenTelemetry:UseSerilogRequestLogging"))
        {
            // Produces one completion event per request, carrying the extra properties below.
            app.UseSerilogRequestLogging(options =>
            {
                // Attach additional properties to the request completion event
                options.EnrichDiagnosticContext = (diagnosticContext, httpContext) =>
                {
                    diagnosticContext.Set("RequestHost", httpContext.Request.Host.Value);
                    diagnosticContext.Set("RequestScheme", httpContext.Request.Scheme);
                    // Unlike the enricher's ClientIp, this is the raw connection address and
                    // ignores X-forwarded-for.
                    diagnosticContext.Set("RemoteIpAddress", httpContext.Connection.RemoteIpAddress);
                };
            });
        }
    }
}
