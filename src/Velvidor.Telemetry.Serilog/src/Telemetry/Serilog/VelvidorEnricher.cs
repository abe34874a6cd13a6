using Serilog.Configuration;
using Serilog;
using System;
using Serilog.Core;
using Serilog.Events;
using Microsoft.AspNetCore.Http;

using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Display;
using System;
using Microsoft.Extensions.Configuration;
using System.Data.Common;
using Microsoft.AspNetCore.Http;
using System.Security.Claims;
using Microsoft.Extensions.Primitives;
using System.Linq;

namespace Velvidor.Telemetry.Serilog
{
    public static class VelvidorEnricherConfigurationExtensions
    {
        /// <summary>
        /// Enriches log events with HTTP information
        /// </summary>
        public static LoggerConfiguration WithVelvidor(this LoggerEnrichmentConfiguration enrichmentConfiguration)
        {
            if (enrichmentConfiguration == null) throw new ArgumentNullException(nameof(enrichmentConfiguration));
            return enrichmentConfiguration.With<VelvidorEnricher>();
        }
    }

    /// <summary>
    /// Enriches log events with contextual logging information
    /// </summary>
    public class VelvidorEnricher :
        ILogEventEnricher
    {
        private readonly IHttpContextAccessor HTA;

        public VelvidorEnricher(IHttpContextAccessor context)
        {
            HTA = context;
        }

        /// <summary>
        /// Construct an enricher that reads the web session through a new <see cref="HttpContextAccessor"/>.
        /// </summary>
        public VelvidorEnricher() : this(new HttpContextAccessor())
        {
        }

        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            // Read on every event, so a change to the variable shows up in later entries.
            var env = System.Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT");
            // The property is set even when the variable is unset and the value is null.
            logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("Environment", env));

            // The null-conditional chain means UserName is also added outside a request, with a
            // null value.
            var userName = HTA.HttpContext?.User?.Identity?.Name;
            var userNameProperty = propertyFactory.CreateProperty("UserName", userName);
            logEvent.AddOrUpdateProperty(userNameProperty);

            // Every helper below reads HttpContext, so they run only while a request is in flight.
            if (HTA != null && HTA.HttpContext != null)
            {
                EnrichHost(logEvent, propertyFactory);
                EnrichUser(logEvent,propertyFactory);
                EnrichClientIP(logEvent);
                EnrichClientAgent(logEvent);
            }
        }








        public void EnrichHost(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            if (HTA != null && HTA.HttpContext != null)
            {
                var request = HTA.HttpContext.Request;
                if (request != null)
                {
                    if (request.Host.HasValue)
                    {
                        logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("Host", HTA.HttpContext.Request.Host.Value));
                    }
                }
            }
        }
        public void EnrichUser(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            if (HTA.HttpContext.User != null)
            {

                var subClaim = HTA.HttpContext.User.FindFirst("sub");
                if (subClaim != null && subClaim.Value != null)
                {
                    // UserId is recorded only when the "sub" claim parses as an Int32. A
                    // non-numeric subject is left out.
                    if (Int32.TryParse(subClaim.Value, out int userId))
                    {
                        logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("UserId", userId));
                    }
                }
            }
        }

        public void EnrichClientIP(LogEvent logEvent)
		{
            var httpRequest = HTA.HttpContext.Request;

            if (httpRequest != null)
            {
                // First try to get the client in the event X-forwarded-For is present.
                // This header will be present if requests are proxied such as from AWS ELB.
                // https://stackoverflow.com/questions/735350/how-to-get-a-users-client-ip-address-in-asp-net

                string clientIp = httpRequest.Headers["X-forwarded-for"].FirstOrDefault();


                // Parse the IP from the header X-forwarded-For if it exists.
                if (!string.IsNullOrEmpty(clientIp))
                {
                    var addresses = clientIp.Split(',');
                    if (addresses.Length != 0)
                    {
                        // We always want the first address in the list as this is the original client.
                        // See: http://en.wikipedia.org/wiki/X-Forwarded-For
                        clientIp = addresses[0].Count(c => c == ':') == 1 ? addresses[0].Substring(0, addresses[0].LastIndexOf(":", StringComparison.Ordinal)) : addresses[0];
                    }
                }

                // Finally if no client IP exists by virtue of it not being behind a proxy such as AWS ELB.
                if (string.IsNullOrEmpty(clientIp))
                {
                    // Without a forwarding header, the socket's remote address is used. It may be
                    // null, and then ClientIp is not set.
                    clientIp = HTA.HttpContext.Connection.RemoteIpAddress?.ToString();
                }

                // If we have a valid non blank client IP then set it as a log property.
                if (!string.IsNullOrEmpty(clientIp))
                {
                    var clientIpProperty = new LogEventProperty("ClientIp", new ScalarValue(clientIp));
                    // Unlike the other properties, this one keeps any ClientIp already on the
                    // event.
                    logEvent.AddPropertyIfAbsent(clientIpProperty);
                }
            }
        }
        public void EnrichClientAgent(LogEvent logEvent)
		{
            var httpRequest = HTA.HttpContext.Request;
            
            if (httpRequest != null)
            {
                var userAgent = httpRequest.Headers["User-Agent"];

                // The header values convert to a string. An absent header gives an empty string,
                // so no ClientAgent is added.
                if (!string.IsNullOrEmpty(userAgent))
                {
                    var userAgentProperty = new LogEventProperty("ClientAgent", new ScalarValue(userAgent));
                    // An existing ClientAgent property on the event wins.
                    logEvent.AddPropertyIfAbsent(userAgentProperty);
                }
            }
        }

    }
}
