/*
 * Entry point of the student site. It sets a console Serilog logger before the host exists, then
 * builds and runs the web host with Startup and UseTelemetryLogger.
 */
using Microsoft.AspNetCore;
using Serilog;

namespace Velvidor.Campus.Student
{
    /// <summary>Starts the student site on the shared AppStartup (015).</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Log.Logger = new LoggerConfiguration().WriteTo.Console().CreateLogger();
            CreateWebHostBuilder(args).Build().Run();
        }

        public static IWebHostBuilder CreateWebHostBuilder(string[] args) => WebHost.CreateDefaultBuilder(args).UseStartup<Startup>().UseTelemetryLogger();
    }
}
