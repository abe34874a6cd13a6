/*
 * Builds the web host with default configuration and logging, uses Startup for services and the
 * pipeline, and binds only to localhost on port 5005 for HTTP and 5006 for HTTPS. Run blocks until
 * the host shuts down.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Swashbuckle.AspNetCore.SwaggerUI;
using Velvidor.Bbb.Entity;
using Velvidor.Bbb.Models;
using Velvidor.Metrics;

namespace Velvidor.Bbb.Api
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var host = WebHost.CreateDefaultBuilder(args)
                .UseStartup<Startup>()
                .UseUrls("http://localhost:5005", "https://localhost:5006")
                .Build();


            host.Run();
        }
    }
}
