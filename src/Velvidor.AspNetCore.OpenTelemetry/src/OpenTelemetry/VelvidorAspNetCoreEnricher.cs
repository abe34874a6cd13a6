/*
 * Attaches request details to every Serilog event: environment name and user name always, and
 * host, numeric user id, client IP and user agent when an HTTP request is in scope. Enrich is the
 * entry point Serilog calls for each event, and it calls the other public methods only after
 * confirming a current HttpContext, because they read HttpContext without checking it. Host,
 * UserId, Environment and UserName overwrite existing properties, while ClientIp and ClientAgent
 * keep any value already on the event.
 */
using System;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Serilog.Core;
using Serilog.Events;

namespace Velvidor.OpenTelemetry
{
    public class VelvidorAspNetCoreEnricher : ILogEventEnricher
    {
        /// <summary>
        /// Read on each event, so the values come from whichever request is current at the moment
        /// of logging.
        /// </summary>
        private readonly IHttpContextAccessor HTA;

        public VelvidorAspNetCoreEnricher(IHttpContextAccessor context)
        {

            this.HTA = context;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public VelvidorAspNetCoreEnricher() : this(new HttpContextAccessor())
        {
        }

        /// <summary>
        /// Environment and UserName are added even outside a request, so background logs still
        /// carry both keys.
        /// </summary>
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            var env = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT");
            logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("Environment", env));
            var userName = HTA.HttpContext?.User?.Identity?.Name;
            var userNameProperty = propertyFactory.CreateProperty("UserName", userName);
            logEvent.AddOrUpdateProperty(userNameProperty);

            if (HTA is not null && HTA.HttpContext is not null)
            {
                EnrichHost(logEvent, propertyFactory);
                EnrichUser(logEvent, propertyFactory);
                EnrichClientIP(logEvent);
                EnrichClientAgent(logEvent);
            }
        }
        public void EnrichHost(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            if (HTA is not null && HTA.HttpContext is not null)
            {
                if (HTA.HttpContext.Request is not null && HTA.HttpContext.Request.Host.HasValue) {
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("Host", HTA.HttpContext.Request.Host.Value));
                }
            }
            
        }

        public void EnrichUser(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            if (HTA.HttpContext.User != null )
            {
                var sub = HTA.HttpContext.User.FindFirst("sub");
                if (sub != null && sub.Value != null)
                {
                    int userId;
                    // Only integer subject claims become UserId: a sub of "42" logs 42, while a
                    // GUID-style sub is skipped.
                    if (int.TryParse(sub.Value, out userId))
                    {
                        logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("UserId", userId));
                    }
                }
                
            }
        }

        public void EnrichClientIP(LogEvent logEvent)
        {
            if (HTA.HttpContext.Request is not null)
            {
                // Only the first comma-separated entry is used; for example "host:8080, proxy"
                // gives "host:8080", which has one colon and so becomes "host".
                string ipAddress = HTA.HttpContext.Request.Headers["X-forwarded-for"].FirstOrDefault();

                if (!string.IsNullOrEmpty(ipAddress))
                {
                    var addresses = ipAddress.Split(',');
                    if (addresses.Length != 0)
                    {
                        // Cutting at the last colon drops a port; a bare IPv6 address (more
                        // than one colon) is kept whole.
                        ipAddress = addresses[0].Count(c => c == ':') == 1 ? addresses[0][..addresses[0].LastIndexOf(":", StringComparison.Ordinal)] : addresses[0];
                    }
                }

                // Falls back to the socket's remote address when the forwarded header yields
                // nothing.
                if (string.IsNullOrEmpty(ipAddress))
                {
                    ipAddress = HTA.HttpContext.Connection.RemoteIpAddress?.ToString();
                }

                if (!string.IsNullOrEmpty(ipAddress))
                {
                    var prop = new LogEventProperty("ClientIp", new ScalarValue(ipAddress));
                    // A ClientIp pushed earlier, for example through LogContext, is kept rather
                    // than replaced.
                    logEvent.AddPropertyIfAbsent(prop);
                }
            }

        }

        public void EnrichClientAgent(LogEvent logEvent)
        {
            if (HTA.HttpContext.Request is not null)
            {
                // StringValues converts to one string, joining repeated header values with commas.
                string userAgent = HTA.HttpContext.Request.Headers["User-Agent"];
                if (!string.IsNullOrEmpty(userAgent))
                {
                    var prop = new LogEventProperty("ClientAgent", new ScalarValue(userAgent));
                    logEvent.AddPropertyIfAbsent(prop);
                }
            }

        }
    }
}
