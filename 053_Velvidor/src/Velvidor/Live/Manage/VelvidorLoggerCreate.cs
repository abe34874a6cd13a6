using Serilog;
using Serilog.Events;

namespace Velvidor.Live.Manage
{
	public static class VelvidorLoggerCreate
	{
		extension(VelvidorLogger)
		{
			/// <summary>Builds Log.Logger before the host starts: the fixed setup of the other VelvidorLogger copy's InitSerilog(app).</summary>
			public static void CreateLogger()
			{
				Log.Logger = new LoggerConfiguration()
					.MinimumLevel.Debug()
					.MinimumLevel.Override("Microsoft", LogEventLevel.Warning)
					.MinimumLevel.Override("Microsoft.EntityFrameworkCore", LogEventLevel.Error)
					.Enrich.FromLogContext()
					.WriteTo.File(new Serilog.Formatting.Compact.CompactJsonFormatter(), "logs/logs.json")
					.WriteTo.Console()
					.CreateLogger();
				Log.Information("{Application}.Starting", "velvidor.live.manage");
			}
		}
	}
}
