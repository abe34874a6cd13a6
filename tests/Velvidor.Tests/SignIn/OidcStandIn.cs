/*
 * Runs the OIDC stub app in process on a loopback HTTPS port picked at start, and plays the
 * browser in a sign-in against an app under test. StartAsync must run first. It fixes Authority
 * and MachineTrusted, which Handler and Apply then read so that the browser client and the app's
 * back channel both accept the stub's certificate. SignInAsync follows the app's redirect to the
 * stub and posts the stub's login form with its hidden fields kept. It then forwards the stub's
 * form_post to the app through the app's own client, whose cookies carry the challenge's
 * correlation state. DisposeAsync disposes the browser, then stops and disposes the stub.
 */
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

/// <summary>stubs/oidc in-process on a free HTTPS loopback port, and a browser's part of a sign-in against a test host.</summary>
public sealed partial class OidcStandIn : IAsyncDisposable
{
    /// <summary>The ASP.NET Core development certificate's marker extension.</summary>
    const string DevCertOid = "1.3.6.1.4.1.311.84.1.1";

    /// <summary>
    /// The stub app, owned here and stopped on dispose.
    /// </summary>
    readonly WebApplication app;
    /// <summary>
    /// Talks only to the stub; a default HttpClientHandler keeps cookies, so anything the stub sets
    /// on its login page goes back with the POST.
    /// </summary>
    readonly HttpClient browser;

    public string Authority { get; }

    /// <summary>True when SSL_CERT_DIR lists ~/.aspnet/dev-certs/trust.</summary>
    public bool MachineTrusted { get; }

    OidcStandIn(WebApplication app, string authority, bool trusted)
    {
        this.app = app;
        Authority = authority;
        MachineTrusted = trusted;
        // The client owns its handler (disposeHandler true), so disposing the browser disposes the
        // handler too.
        browser = new HttpClient(Handler(), true);
    }

    public static async Task<OidcStandIn> StartAsync()
    {
        // Port 0 lets the OS choose a free port; the real one is known only after StartAsync.
        var app = oidcstub::Velvidor.Stubs.Oidc.OidcStub.Build("https://127.0.0.1:0");
        await app.StartAsync();
        // Reads the bound address back from the server; the trailing slash is trimmed so paths can
        // be appended.
        var authority = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/');
        bool trusted;
        using (var plain = new HttpClient())
        {
            // A default client validates against the machine's trust only. A TLS failure surfaces
            // as HttpRequestException and a non-success status also counts, so either gives false
            // and the development-certificate callback is used instead.
            try { trusted = (await plain.GetAsync(authority + "/.well-known/openid-configuration")).IsSuccessStatusCode; }
            catch (HttpRequestException) { trusted = false; }
        }
        return new OidcStandIn(app, authority, trusted);
    }

    /// <summary>The machine's trust, else the development certificate on loopback.</summary>
    public HttpMessageHandler Handler() => MachineTrusted ? new HttpClientHandler() : new HttpClientHandler
    {
        ServerCertificateCustomValidationCallback = (request, cert, _, errors) =>
            errors == System.Net.Security.SslPolicyErrors.None || (request.RequestUri.IsLoopback && cert?.Extensions[DevCertOid] != null)
    };

    /// <summary>Points the app's "oidc" scheme at the stand-in.</summary>
    public void Apply(IServiceCollection services) => services.Configure<OpenIdConnectOptions>("oidc", o =>
    {
        o.Authority = Authority;
        // Set only when needed, so on a trusting machine the app keeps its default back channel.
        if (!MachineTrusted) o.BackchannelHttpHandler = Handler();
    });

    /// <summary>Keeps cookies, follows no redirects, on https://localhost (the apps' cookies are Secure).</summary>
    public static HttpClient AppClient(HttpMessageHandler testServerHandler, CookieContainer cookies = null) =>
        new(new CookieContainerHandler(cookies ?? new()) { InnerHandler = testServerHandler }) { BaseAddress = new Uri("https://localhost") };

    /// <summary>GET path (a challenge to the stand-in), its form, the form_post to the app; the app's answer. Throws when a step fails.</summary>
    public async Task<HttpResponseMessage> SignInAsync(HttpClient appClient, string userName, string password, string path = "/")
    {
        // The app client follows no redirects, so the challenge stays visible as a 302 whose
        // Location must start with Authority.
        var challenge = await appClient.GetAsync(path);
        var authorize = challenge.Headers.Location?.ToString();
        if (challenge.StatusCode != HttpStatusCode.Redirect || authorize?.StartsWith(Authority) != true)
            throw new InvalidOperationException($"GET {path} gave {(int)challenge.StatusCode} {authorize}, not a challenge to {Authority}.");

        // The authorize page's hidden inputs carry the request's parameters; they are copied and
        // the credentials added to them.
        var login = Fields(await browser.GetStringAsync(authorize));
        login["username"] = userName;
        login["password"] = password;
        // The login always goes to /connect/authorize, whatever action the page's form names.
        var answer = await browser.PostAsync(Authority + "/connect/authorize", new FormUrlEncodedContent(login));
        var html = await answer.Content.ReadAsStringAsync();
        if (!answer.IsSuccessStatusCode)
            throw new InvalidOperationException($"The stand-in refused {userName}: {(int)answer.StatusCode}.");

        // The answer's form action is the app's callback; HtmlDecode turns entities such as &amp;
        // back into URL characters. Its hidden fields (such as code and state) go to the app
        // through appClient, so the cookies from the challenge travel with them.
        var action = WebUtility.HtmlDecode(FormAction().Match(html).Groups[1].Value);
        return await appClient.PostAsync(action, new FormUrlEncodedContent(Fields(html)));
    }

    /// <summary>
    /// Keys and values are HTML-decoded; ToDictionary throws if two hidden inputs share a name.
    /// </summary>
    static Dictionary<string, string> Fields(string html) => HiddenInput().Matches(html)
        .ToDictionary(m => WebUtility.HtmlDecode(m.Groups[1].Value), m => WebUtility.HtmlDecode(m.Groups[2].Value));

    /// <summary>
    /// Matches only this exact attribute order and spacing; [^"]* stops at the first quote, so
    /// values must have their quotes encoded.
    /// </summary>
    [GeneratedRegex("<input type=\"hidden\" name=\"([^\"]*)\" value=\"([^\"]*)\">")]
    private static partial Regex HiddenInput();

    [GeneratedRegex("<form method=\"post\" action=\"([^\"]*)\">")]
    private static partial Regex FormAction();

    public async ValueTask DisposeAsync()
    {
        // The browser goes first, then the stub is stopped before it is disposed.
        browser.Dispose();
        await app.StopAsync();
        await app.DisposeAsync();
    }
}
