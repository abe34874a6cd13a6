/*
 * Starts the web application: sets up the shared logger, builds a host configured by Startup with
 * telemetry logging, then runs it until shutdown.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration.UserSecrets;
using Velvidor.Live.Bbb;
using Velvidor.Live.Data;
using Velvidor.Live.Manage.Workers;
using Velvidor.Data.Models;

namespace Velvidor.Live.Manage
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			VelvidorLogger.CreateLogger();
			var builder = WebHost.CreateDefaultBuilder(args).UseStartup<Startup>();
			builder.UseTelemetryLogger();
			builder.Build().Run();
		}
	}

}
