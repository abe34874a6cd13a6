using Microsoft.AspNetCore;
using Serilog;

namespace Velvidor.Campus.Sync.Host;

/// <summary>Starts the campus sync hubs (P5) on the shared AppStartup (015).</summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Log.Logger = new LoggerConfiguration().WriteTo.Console().CreateLogger();
        WebHost.CreateDefaultBuilder(args).UseStartup<Startup>().UseTelemetryLogger().Build().Run();
    }
}
