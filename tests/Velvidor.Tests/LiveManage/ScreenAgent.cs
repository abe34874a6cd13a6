/*
 * Stands one loopback address in for a BBB server by forwarding every request, with its method,
 * path, query and any body, either to LegacyHost's agent client (paths under /velvidor) or to the
 * BBB stub's address, then copying back the status, Location, Content-Type and body. The
 * constructor builds and starts the front, so Url works as soon as the object exists. Dispose
 * stops the front before the LegacyHost it forwards to.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Velvidor.Tests.BbbApiLegacy;

namespace Velvidor.Tests.LiveManage;

/// <summary>One BBB server as Live.Manage reaches it: stubs/bbb's API and P2, the agent (/velvidor), behind one loopback address.</summary>
public sealed class ScreenAgent : IDisposable
{
    public const string Secret = "legacy-secret";
    public LegacyHost Legacy { get; } = new();
    public WebApplication Front { get; }
    public string Url => Front.Urls.First();

    public ScreenAgent()
    {
        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = Legacy.Tree });
        // Port 0 lets the system pick a free port, and Url reads the bound address after start.
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        Front = builder.Build();
        // Redirects are not followed, so a BBB redirect reaches the caller with its Location
        // intact.
        var bbb = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(Legacy.Bbb.Urls.First()) };
        Front.Run(async ctx =>
        {
            var client = ctx.Request.Path.StartsWithSegments("/velvidor") ? Legacy.Client : bbb;
            using var request = new HttpRequestMessage(new HttpMethod(ctx.Request.Method), ctx.Request.Path + ctx.Request.QueryString);
            if (ctx.Request.ContentLength > 0)
            {
                request.Content = new StreamContent(ctx.Request.Body);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", ctx.Request.ContentType);
            }
            using var response = await client.SendAsync(request);
            ctx.Response.StatusCode = (int)response.StatusCode;
            if (response.Headers.Location != null) ctx.Response.Headers.Location = response.Headers.Location.ToString();
            if (response.Content.Headers.ContentType != null) ctx.Response.ContentType = response.Content.Headers.ContentType.ToString();
            await response.Content.CopyToAsync(ctx.Response.Body);
        });
        Front.StartAsync().GetAwaiter().GetResult();
    }

    public void Dispose()
    {
        Front.DisposeAsync().AsTask().GetAwaiter().GetResult();
        Legacy.Dispose();
    }
}
