extern alias oidcstub;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Authentication.OpenIdConnect;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Mvc.Testing.Handlers;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor.Tests.SignIn;

/// <summary>
/// Test helper: stubs/oidc started in-process on a free HTTPS loopback port (the development certificate), and the
/// browser's part of a sign-in against an app in the test host: challenge, the stand-in's form, form_post to
/// /signin-oidc, cookie. Apply points an app's "oidc" scheme at it. With a WebApplicationFactory:
/// <code>
/// await using var oidc = await OidcStandIn.StartAsync();
/// var app = factory.WithWebHostBuilder(b => b.ConfigureTestServices(oidc.Apply));
/// using var client = OidcStandIn.AppClient(app.Server.CreateHandler());
/// await oidc.SignInAsync(client, "admin", "admin");   // client now holds the app's sign-in cookie
/// </code>
/// </summary>
public sealed partial class OidcStandIn : IAsyncDisposable
{
    /// <summary>The ASP.NET Core development certificate's marker extension.</summary>
    const string DevCertOid = "1.3.6.1.4.1.311.84.1.1";

    readonly WebApplication app;
    readonly HttpClient browser;

    /// <summary>The stand-in's address, e.g. https://127.0.0.1:41234.</summary>
    public string Authority { get; }

    /// <summary>True when this machine trusts the stand-in's certificate (SSL_CERT_DIR lists ~/.aspnet/dev-certs/trust).</summary>
    public bool MachineTrusted { get; }

    OidcStandIn(WebApplication app, string authority, bool trusted)
    {
        this.app = app;
        Authority = authority;
        MachineTrusted = trusted;
        browser = new HttpClient(Handler(), true);
    }

    public static async Task<OidcStandIn> StartAsync()
    {
        var app = oidcstub::Velvidor.Stubs.Oidc.OidcStub.Build("https://127.0.0.1:0");
        await app.StartAsync();
        var authority = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/');
        bool trusted;
        using (var plain = new HttpClient())
        {
            try { trusted = (await plain.GetAsync(authority + "/.well-known/openid-configuration")).IsSuccessStatusCode; }
            catch (HttpRequestException) { trusted = false; }
        }
        return new OidcStandIn(app, authority, trusted);
    }

    /// <summary>A handler for calls to the stand-in: the machine's trust, else the development certificate on loopback.</summary>
    public HttpMessageHandler Handler() => MachineTrusted ? new HttpClientHandler() : new HttpClientHandler
    {
        ServerCertificateCustomValidationCallback = (request, cert, _, errors) =>
            errors == System.Net.Security.SslPolicyErrors.None || (request.RequestUri.IsLoopback && cert?.Extensions[DevCertOid] != null)
    };

    /// <summary>Points the app's "oidc" scheme at the stand-in (and gives its backchannel the handler when the machine does not trust it).</summary>
    public void Apply(IServiceCollection services) => services.Configure<OpenIdConnectOptions>("oidc", o =>
    {
        o.Authority = Authority;
        if (!MachineTrusted) o.BackchannelHttpHandler = Handler();
    });

    /// <summary>A client of a test host that keeps cookies and follows no redirects, on https://localhost (the apps' cookies are Secure).</summary>
    public static HttpClient AppClient(HttpMessageHandler testServerHandler, CookieContainer cookies = null) =>
        new(new CookieContainerHandler(cookies ?? new()) { InnerHandler = testServerHandler }) { BaseAddress = new Uri("https://localhost") };

    /// <summary>
    /// Signs a user in as a browser does: GET path on the app (a challenge to the stand-in), the stand-in's form with the
    /// user name and password, then the form_post to the app's callback. Returns the app's answer to the callback
    /// (a redirect back to path with the sign-in cookie, kept by the client). Throws when a step does not answer as expected.
    /// </summary>
    public async Task<HttpResponseMessage> SignInAsync(HttpClient appClient, string userName, string password, string path = "/")
    {
        var challenge = await appClient.GetAsync(path);
        var authorize = challenge.Headers.Location?.ToString();
        if (challenge.StatusCode != HttpStatusCode.Redirect || authorize?.StartsWith(Authority) != true)
            throw new InvalidOperationException($"GET {path} gave {(int)challenge.StatusCode} {authorize}, not a challenge to {Authority}.");

        var login = Fields(await browser.GetStringAsync(authorize));
        login["username"] = userName;
        login["password"] = password;
        var answer = await browser.PostAsync(Authority + "/connect/authorize", new FormUrlEncodedContent(login));
        var html = await answer.Content.ReadAsStringAsync();
        if (!answer.IsSuccessStatusCode)
            throw new InvalidOperationException($"The stand-in refused {userName}: {(int)answer.StatusCode}.");

        var action = WebUtility.HtmlDecode(FormAction().Match(html).Groups[1].Value);
        return await appClient.PostAsync(action, new FormUrlEncodedContent(Fields(html)));
    }

    /// <summary>The hidden fields of an HTML form.</summary>
    static Dictionary<string, string> Fields(string html) => HiddenInput().Matches(html)
        .ToDictionary(m => WebUtility.HtmlDecode(m.Groups[1].Value), m => WebUtility.HtmlDecode(m.Groups[2].Value));

    [GeneratedRegex("<input type=\"hidden\" name=\"([^\"]*)\" value=\"([^\"]*)\">")]
    private static partial Regex HiddenInput();

    [GeneratedRegex("<form method=\"post\" action=\"([^\"]*)\">")]
    private static partial Regex FormAction();

    public async ValueTask DisposeAsync()
    {
        browser.Dispose();
        await app.StopAsync();
        await app.DisposeAsync();
    }
}
