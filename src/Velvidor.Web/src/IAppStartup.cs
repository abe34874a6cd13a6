using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;

namespace Velvidor;

/// <summary>A web application's start-up: its key and version, its services and its request pipeline.</summary>
public interface IAppStartup
{
    string Key { get; }
    string Version { get; }
    void ConfigureServices(IServiceCollection services);
    void Configure(IApplicationBuilder app, IWebHostEnvironment env, ILoggerFactory factory);
}
