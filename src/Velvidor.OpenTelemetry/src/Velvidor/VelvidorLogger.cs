/*
 * Sets up the global Serilog logger in one of two ways, then logs an "{Application}.Starting"
 * event. The configuration overload reads sinks and levels from configuration and adds machine,
 * environment and context enrichers. It also drops events whose exception type is in the static
 * ExludeExceptions list. The string overload uses a fixed Debug-level setup that writes compact
 * JSON to a file and to the console.
 */
using Microsoft.Extensions.Configuration;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvidor
{
    public static class VelvidorLogger
    {
        /// <summary>
        /// The filter reads this list on each event and matches exact types, so derived exception
        /// types are still logged.
        /// </summary>
        public static List<Type> ExludeExceptions;
        public static void InitSerilog(IConfiguration configuration, string app = null)
        {
            if (ExludeExceptions == null) ExludeExceptions = new List<Type>();
            // The check keeps CryptographicException from being added twice when InitSerilog runs
            // more than once.
            if (!ExludeExceptions.Any(t => t == typeof(System.Security.Cryptography.CryptographicException))) ExludeExceptions.Add(typeof(System.Security.Cryptography.CryptographicException));

            var c = new LoggerConfiguration()
           .ReadFrom.Configuration(configuration)
          .Enrich.WithMachineName()
          .Enrich.WithEnvironmentName()
          .Enrich.WithEnvironmentVariable("Instance")
          .Enrich.FromLogContext()
          .Filter.ByExcluding(le => le.Exception != null && ExludeExceptions.Contains(le.Exception.GetType()));
            Log.Logger = c.CreateLogger();
            Serilog.Debugging.SelfLog.Enable(Console.Error);
            // Falls back to the application domain's friendly name for the startup message.
            if (app.IsNullOrEmpty()) app = AppDomain.CurrentDomain.FriendlyName;
            Log.Information("{Application}.Starting", app);

        }
        public static void InitSerilog(string app)
        {
            Log.Logger = new LoggerConfiguration()
           .MinimumLevel.Debug()
           .MinimumLevel.Override("Microsoft", Serilog.Events.LogEventLevel.Warning)
           .MinimumLevel.Override("Microsoft.EntityFrameworkCore", Serilog.Events.LogEventLevel.Error)
           .Enrich.FromLogContext()
           .WriteTo.Async(c => c.File(new Serilog.Formatting.Compact.CompactJsonFormatter(), $"logs/logs.json"))
           .WriteTo.Async(c => c.Console())
           .CreateLogger();
            Log.Information("{Application}.Starting", app);
        }
    }
}
