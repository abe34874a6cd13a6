/*
 * Builds the global Serilog logger from configuration plus machine, environment, instance and
 * request enrichers, then logs a startup event naming the application.
 */
using System;
using Microsoft.Extensions.Configuration;
using Velvidor.OpenTelemetry;
using Serilog;
using Serilog.Debugging;
using Serilog.Settings.Configuration;

namespace Velvidor;

/// <summary>
/// 初始化日志
/// </summary>
public static class VelvidorAspNetCoreLogger
{

    /// <summary>
    /// InitSerilog
    /// </summary>
    /// <param name="configuration">配置</param>
    /// <param name="app">应用</param>
    public static void InitSerilog(IConfiguration configuration, string? app = null)
    {
        // Settings from configuration are read first; the enrichers listed here are appended to
        // them.
        var loggerConfiguration = new LoggerConfiguration()
        .ReadFrom.Configuration(configuration, (ConfigurationReaderOptions?)null)
        .Enrich.WithMachineName()
        .Enrich.WithEnvironmentName()
        .Enrich.WithEnvironmentVariable("Instance")
        .Enrich.WithVelvidor()
        .Enrich.WithVelvidorAspNetCore()
        .Enrich.FromLogContext();
        Log.Logger = loggerConfiguration.CreateLogger();
        // Sends Serilog's own internal errors, such as failing sinks, to standard error.
        SelfLog.Enable(Console.Error);
        
        // With no name given, the process's friendly name identifies the application.
        if(app.IsNullOrEmpty()) app = AppDomain.CurrentDomain.FriendlyName;
        
        // Application is captured as a structured property, not only as text.
        Log.Information("{Application}.Starting", app);

    }
}
