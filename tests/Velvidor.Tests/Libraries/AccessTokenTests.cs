/*
 * Runs the campus example's startup in a TestServer whose sign-in and token calls go to
 * OidcStandIn, signs in as admin and reads the access token the app serves at /tokens/{service}.
 * The test then unprotects the sign-in cookie with the app's own cookie options, marks its stored
 * token as expired and writes it back. This forces the next request to refresh the token instead
 * of returning the one it kept. Each run gets a temporary folder with its own settings, database
 * and keys.
 */
extern alias examples;
using System.Net;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.JsonWebTokens;
using Velvidor.Tests.SignIn;
using CampusExample = examples::Velvidor.Examples.Campus.CampusExample;
using CampusStartup = examples::Velvidor.Examples.Campus.CampusStartup;

namespace Velvidor.Tests.Libraries;

/// <summary>Access tokens (047) of a user signed in at stubs/oidc on the campus example's start, and their refresh.</summary>
public class AccessTokenTests
{
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public async Task Access_token_after_sign_in_is_refreshed_once_expired(int service)
    {
        await using var oidc = await OidcStandIn.StartAsync();
        // The startup reads its settings from the content root. So a copy of examples.json is
        // pointed at a fresh SQLite file, file and key folders, and the OIDC authority.
        var folder = Directory.CreateTempSubdirectory("velvidor-tokens-").FullName;
        var settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "examples.json")));
        settings["ConnectionStrings"]["TDb"] = "Data Source=" + Path.Combine(folder, "campus.db");
        settings["App"]["FilesPath"] = Path.Combine(folder, "files");
        settings["App"]["DataProtectionPath"] = Path.Combine(folder, "keys");
        settings["App"]["Authority"] = oidc.Authority;
        settings["CurrentTenant"]["Authority"] = oidc.Authority;
        File.WriteAllText(Path.Combine(folder, "examples.json"), settings.ToJsonString());
        Directory.CreateDirectory(Path.Combine(folder, "files"));
        using var server = new TestServer(new WebHostBuilder().UseEnvironment("Production").UseContentRoot(folder)
            .UseStartup<CampusStartup>().UseTelemetryLogger().ConfigureTestServices(services =>
            {
                // These lines send the app's OIDC traffic, and the token calls of
                // AccessTokenService2, to OidcStandIn's handler rather than the network.
                oidc.Apply(services);
                services.AddHttpClient<AccessTokenService2>().ConfigurePrimaryHttpMessageHandler(oidc.Handler);
            }));
        CampusExample.Scope(server.Services).Dispose();
        var cookies = new CookieContainer();
        using var client = OidcStandIn.AppClient(server.CreateHandler(), cookies);
        // The sign-in ends on the token page and leaves its cookies in the shared container.
        await oidc.SignInAsync(client, "admin", "admin", $"/tokens/{service}");

        var first = await client.GetStringAsync($"/tokens/{service}");
        // The subject must be user id 1. A second read returns the same token, so the token is
        // kept between requests while it is valid.
        Assert.Equal("1", new JsonWebToken(first).Subject);
        Assert.Equal(first, await client.GetStringAsync($"/tokens/{service}"));
        // The sign-in cookie as time makes it (rewritten with the host's keys): its token expired, the sign-in ending within a minute.
        var options = server.Services.GetRequiredService<IOptionsMonitor<CookieAuthenticationOptions>>().Get("Cookies");
        // A throwaway DefaultHttpContext lets the app's own CookieManager and TicketDataFormat
        // read the sign-in cookie just as a request would.
        var http = new DefaultHttpContext();
        http.Request.Headers.Cookie = cookies.GetCookieHeader(client.BaseAddress);
        var ticket = options.TicketDataFormat.Unprotect(options.CookieManager.GetRequestCookie(http, options.Cookie.Name));
        ticket.Properties.UpdateTokenValue("expires_at", DateTime.UtcNow.AddMinutes(-1).ToString("o"));
        ticket.Properties.ExpiresUtc = DateTimeOffset.UtcNow.AddMinutes(1);
        options.CookieManager.AppendResponseCookie(http, options.Cookie.Name, options.TicketDataFormat.Protect(ticket), new CookieOptions());
        // The Set-Cookie headers written to the throwaway response are copied into the client's
        // container, so the next request sends the altered ticket.
        foreach (var cookie in http.Response.Headers.SetCookie) cookies.SetCookies(client.BaseAddress, cookie);
        var refreshed = await client.GetStringAsync($"/tokens/{service}");
        // The refreshed token is different but names the same subject.
        Assert.NotEqual(first, refreshed);
        Assert.Equal("1", new JsonWebToken(refreshed).Subject);
        Directory.Delete(folder, true);
    }
}
