extern alias OpenTelemetry;

using System;

namespace Velvidor
{
	public static partial class VelvidorLogger
	{
		/// <summary>
		/// Builds Log.Logger before the host starts, with the fixed setup of 019's InitSerilog(app),
		/// named after the running program.
		/// </summary>
		public static void CreateLogger()
		{
			OpenTelemetry::Velvidor.VelvidorLogger.InitSerilog(AppDomain.CurrentDomain.FriendlyName);
		}
	}
}
