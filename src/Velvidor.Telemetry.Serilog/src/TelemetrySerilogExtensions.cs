/*
 * Binds the "TelemetryOptions" configuration section, registers a singleton ITelemetryService, and
 * adds Serilog request logging to the app pipeline. AddTelemetry goes through AddTelemetryOptions,
 * so the options are registered whenever the service is.
 */
using Serilog;
using Serilog.Context;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;


namespace Velvidor
{
	public static class TelemetrySerilogExtensions
	{
		public static TelemetryOptions AddTelemetryOptions(this IServiceCollection services, IConfigurationRoot configuration)
		{
			var options = new TelemetryOptions();

			// Configure registers the section for IOptions<TelemetryOptions> injection, while Bind
			// below fills the local instance returned to the caller for use during startup.
			services.Configure<TelemetryOptions>(configuration.GetSection("TelemetryOptions"));
			configuration.GetSection("TelemetryOptions").Bind(options);



			return options;
		}

		public static void AddTelemetry(this IServiceCollection services, IConfigurationRoot configuration)
		{
			services.AddTelemetryOptions(configuration);
			services.AddSingleton<ITelemetryService, LoggerTelemetryService>();
		}

		public static void UseTelemetry(this IApplicationBuilder app, IHostEnvironment env)
		{
			// Request logging writes one completion event per request, and this callback adds the
			// request's host and scheme to that event.
			app.UseSerilogRequestLogging(options => {
				// Attach additional properties to the request completion event
				options.EnrichDiagnosticContext = (diagnosticContext, httpContext) => {
					diagnosticContext.Set("RequestHost", httpContext.Request.Host.Value);
					diagnosticContext.Set("RequestScheme", httpContext.Request.Scheme);
				};
			});
		}



	}
}
