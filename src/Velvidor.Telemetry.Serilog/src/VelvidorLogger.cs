/*
 * Makes Serilog the web host's logging provider and holds a process-wide list of exception types.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Security.Claims;

using Serilog;

using Serilog.AspNetCore;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Display;

using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;

using Microsoft.Extensions.DependencyInjection;

using System.Runtime.CompilerServices;
using Serilog.Context;

namespace Velvidor
{
	public static partial class VelvidorLogger
	{
		/// <summary>
		/// As a static field with no initializer, this stays null until some code assigns it.
		/// </summary>
		public static List<Type> ExludeExceptions;

		/// <summary>
		/// Uses Serilog as the logging provider of the web host
		/// </summary>
		/// <param name="builder"></param>
		/// <returns></returns>
		public static IWebHostBuilder UseTelemetryLogger(this IWebHostBuilder builder)
		{
			// With no logger argument, UseSerilog uses the static Log.Logger, so that logger must
			// be set up first.
			return builder.UseSerilog();
		}
	}
}
