using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Serilog;

namespace Velvidor.Examples.Libraries;

/// <summary>
/// Logging and telemetry (018, 019, 056): Serilog set up by InitSerilog from the "Serilog" settings
/// of examples.json with its enrichers, then ITelemetryService's Event and Track written through it.
/// </summary>
public static class LoggingExample
{
    public static Task RunAsync(string[] args)
    {
        var configuration = new ConfigurationBuilder().AddJsonFile("examples.json").AddCommandLine(args).Build();
        VelvidorAspNetCoreLogger.InitSerilog(configuration, "velvidor-examples");
        using (var loggers = LoggerFactory.Create(logging => logging.AddSerilog()))
        {
            ITelemetryService telemetry = new LoggerTelemetryService(loggers.CreateLogger<LoggerTelemetryService>());
            telemetry.Event("example.started", "logging");
            telemetry.Event("example.values", new Dictionary<string, string> { ["course"] = "BM101", ["students"] = "2" });
            telemetry.Track(new InvalidOperationException("example failure"), "example.failed");
        }
        Log.CloseAndFlush();
        return Task.CompletedTask;
    }
}
