// Stand-in for the OpenID Connect sign-in service of Live.Manage (053) and Campus Student (055) (see README).
// Users and clients come from oidc.json (or --Settings); passwords as CryptoHelper.EncryptHash keeps them.
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Velvidor.Stubs.Oidc;

/// <summary>
/// Serves a minimal OpenID Connect sign-in service over HTTP, built from a users-and-clients JSON
/// file. Build removes the JSON configuration sources, reads the file named by Settings (or
/// oidc.json beside the assembly), and maps the discovery, key set, authorize, token, userinfo and
/// end-session routes onto one OidcServer. A GET on authorize shows a form that carries the request
/// in hidden fields. Its POST matches the user by name, optionally with LoginFormat appended, and
/// by the unsalted Base64 SHA-256 of the password, then auto-posts a single-use code that lasts
/// five minutes to the redirect_uri. The token endpoint exchanges a code or a refresh token, each
/// removed on use, for an RS256 access token, a new refresh token and an id_token, while userinfo
/// accepts only access tokens this instance issued and returns all of the user's claims. Grants and
/// the RSA key live only in memory, so a new run knows none of an earlier run's codes or tokens and
/// signs with a different key.
/// </summary>
public static class OidcStub
{
    /// <summary>Builds the stand-in for url; the caller runs it (await app.StartAsync()).</summary>
    public static WebApplication Build(string url) => Build(["--urls", url]);

    /// <summary>Builds the stand-in from command-line style settings: --urls and --Settings (path of the users and clients file).</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        // Its settings are the command line and oidc.json: an appsettings.json of the folder it runs in (a test's output
        // holds the web apps' files) would bind it to that app's Kestrel endpoints.
        foreach (var json in builder.Configuration.Sources.OfType<Microsoft.Extensions.Configuration.Json.JsonConfigurationSource>().ToList())
            builder.Configuration.Sources.Remove(json);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        var path = app.Configuration["Settings"] ?? Path.Combine(AppContext.BaseDirectory, "oidc.json");
        var server = new OidcServer(JsonNode.Parse(File.ReadAllText(path)).AsObject());
        app.MapGet("/.well-known/openid-configuration", server.Discovery);
        app.MapGet("/.well-known/openid-configuration/jwks", server.Jwks);
        app.MapGet("/connect/authorize", (HttpContext ctx) => server.LoginForm(ctx.Request.Query.ToDictionary(q => q.Key, q => q.Value.ToString()), null));
        app.MapPost("/connect/authorize", server.Authorize).DisableAntiforgery();
        app.MapPost("/connect/token", server.Token).DisableAntiforgery();
        app.MapMethods("/connect/userinfo", ["GET", "POST"], server.UserInfo);
        app.MapGet("/connect/endsession", server.EndSession);
        // The sign-in service's home page, where the apps send users they do not let in and, after LogOut?refresh=true, everyone.
        app.MapGet("/", Home);
        app.MapGet("/Home/Index", Home);
        return app;
    }

    static IResult Home() => Results.Content("<!DOCTYPE html><html><body><p>Velvidor sign-in (stand-in).</p></body></html>", "text/html");
}

/// <summary>The endpoints and in-memory state of one stand-in sign-in service.</summary>
internal sealed class OidcServer
{
    sealed record User(string UserName, string PasswordHash, JsonObject Claims)
    {
        public string Sub => Claims["sub"]?.ToString();
    }
    sealed record Grant(User User, string ClientId, string RedirectUri, string Nonce, string Scope, long AuthTime, DateTime Expires);

    const int TokenLifetime = 3600;
    readonly RSA key = RSA.Create(2048);
    readonly string keyId = Guid.NewGuid().ToString("N");
    readonly Dictionary<string, string> clients;
    readonly List<User> users;
    readonly string loginFormat;
    readonly ConcurrentDictionary<string, Grant> codes = new();
    readonly ConcurrentDictionary<string, Grant> refreshTokens = new();
    readonly ConcurrentDictionary<string, Grant> accessTokens = new();

    public OidcServer(JsonObject settings)
    {
        clients = settings["Clients"].AsArray().ToDictionary(c => c["ClientId"].ToString(), c => c["ClientSecret"].ToString());
        users = settings["Users"].AsArray()
            .Select(u => new User(u["UserName"].ToString(), u["PasswordHash"].ToString(), u["Claims"].AsObject())).ToList();
        loginFormat = settings["LoginFormat"]?.ToString() ?? "";
    }

    static string Issuer(HttpRequest r) => $"{r.Scheme}://{r.Host}{r.PathBase}";

    public IResult Discovery(HttpRequest r)
    {
        var i = Issuer(r);
        return Results.Json(new Dictionary<string, object>
        {
            ["issuer"] = i,
            ["jwks_uri"] = i + "/.well-known/openid-configuration/jwks",
            ["authorization_endpoint"] = i + "/connect/authorize",
            ["token_endpoint"] = i + "/connect/token",
            ["userinfo_endpoint"] = i + "/connect/userinfo",
            ["end_session_endpoint"] = i + "/connect/endsession",
            ["scopes_supported"] = new[] { "openid", "profile", "email", "offline_access" },
            ["response_types_supported"] = new[] { "code", "code id_token" },
            ["response_modes_supported"] = new[] { "form_post" },
            ["grant_types_supported"] = new[] { "authorization_code", "refresh_token" },
            ["subject_types_supported"] = new[] { "public" },
            ["id_token_signing_alg_values_supported"] = new[] { "RS256" },
            ["token_endpoint_auth_methods_supported"] = new[] { "client_secret_post", "client_secret_basic" },
            ["claims_supported"] = users.SelectMany(u => u.Claims.Select(c => c.Key)).Distinct().ToArray(),
        });
    }

    public IResult Jwks()
    {
        var p = key.ExportParameters(false);
        return Results.Json(new { keys = new[] { new { kty = "RSA", use = "sig", alg = "RS256", kid = keyId, n = B64(p.Modulus), e = B64(p.Exponent) } } });
    }

    /// <summary>The sign-in form; the authorization request travels in hidden fields.</summary>
    public IResult LoginForm(Dictionary<string, string> request, string error)
    {
        if (Check(request) is { } bad) return bad;
        var html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Sign in</title></head><body><h1>Sign in</h1>");
        if (error != null) html.Append("<p class=\"error\">").Append(WebUtility.HtmlEncode(error)).Append("</p>");
        html.Append("<form method=\"post\" action=\"authorize\">");
        foreach (var (k, v) in request.Where(p => p.Key is not ("username" or "password")))
            html.Append($"<input type=\"hidden\" name=\"{WebUtility.HtmlEncode(k)}\" value=\"{WebUtility.HtmlEncode(v)}\">");
        html.Append("<label>User name <input name=\"username\" autofocus></label> <label>Password <input name=\"password\" type=\"password\"></label> <button type=\"submit\">Sign in</button></form></body></html>");
        return Results.Content(html.ToString(), "text/html; charset=utf-8", Encoding.UTF8, error == null ? 200 : 401);
    }

    IResult Check(Dictionary<string, string> request)
    {
        if (!clients.ContainsKey(request.GetValueOrDefault("client_id") ?? ""))
            return Results.BadRequest("unknown client_id");
        if (string.IsNullOrEmpty(request.GetValueOrDefault("redirect_uri")))
            return Results.BadRequest("redirect_uri is missing");
        if (!(request.GetValueOrDefault("response_type") ?? "").Split(' ').Contains("code"))
            return Results.BadRequest("unsupported response_type");
        return null;
    }

    /// <summary>The posted form: checks the password, then answers the client with a code and, when asked, an id_token.</summary>
    public async Task<IResult> Authorize(HttpRequest r)
    {
        var form = (await r.ReadFormAsync()).ToDictionary(f => f.Key, f => f.Value.ToString());
        if (Check(form) is { } bad) return bad;
        var name = form.GetValueOrDefault("username") ?? "";
        var hash = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(form.GetValueOrDefault("password") ?? "")));
        var user = users.FirstOrDefault(u => (u.UserName.Equals(name, StringComparison.OrdinalIgnoreCase)
            || u.UserName.Equals(name + loginFormat, StringComparison.OrdinalIgnoreCase)) && u.PasswordHash == hash);
        if (user == null) return LoginForm(form, "The user name or password is wrong.");

        var grant = new Grant(user, form["client_id"], form["redirect_uri"], form.GetValueOrDefault("nonce"),
            form.GetValueOrDefault("scope") ?? "openid", DateTimeOffset.UtcNow.ToUnixTimeSeconds(), DateTime.UtcNow.AddMinutes(5));
        var code = NewHandle();
        codes[code] = grant;
        var reply = new Dictionary<string, string> { ["code"] = code, ["scope"] = grant.Scope };
        if (form["response_type"].Split(' ').Contains("id_token"))
            reply["id_token"] = IdToken(r, grant, ("c_hash", HalfHash(code)));
        if (form.GetValueOrDefault("state") is { } state) reply["state"] = state;

        var html = new StringBuilder($"<!DOCTYPE html><html><body onload=\"document.forms[0].submit()\"><form method=\"post\" action=\"{WebUtility.HtmlEncode(grant.RedirectUri)}\">");
        foreach (var (k, v) in reply)
            html.Append($"<input type=\"hidden\" name=\"{k}\" value=\"{WebUtility.HtmlEncode(v)}\">");
        html.Append("<noscript><button type=\"submit\">Continue</button></noscript></form></body></html>");
        return Results.Content(html.ToString(), "text/html; charset=utf-8");
    }

    public async Task<IResult> Token(HttpRequest r)
    {
        var form = (await r.ReadFormAsync()).ToDictionary(f => f.Key, f => f.Value.ToString());
        string id = form.GetValueOrDefault("client_id"), secret = form.GetValueOrDefault("client_secret");
        if (r.Headers.Authorization.ToString() is { } auth && auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
        {
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(auth[6..].Trim())).Split(':', 2);
            (id, secret) = (Uri.UnescapeDataString(pair[0]), Uri.UnescapeDataString(pair.ElementAtOrDefault(1) ?? ""));
        }
        if (id == null || !clients.TryGetValue(id, out var known) || known != secret)
            return Error("invalid_client", 401);

        Grant grant;
        switch (form.GetValueOrDefault("grant_type"))
        {
            case "authorization_code":
                if (!codes.TryRemove(form.GetValueOrDefault("code") ?? "", out grant) || grant.Expires < DateTime.UtcNow
                    || grant.ClientId != id || grant.RedirectUri != form.GetValueOrDefault("redirect_uri"))
                    return Error("invalid_grant");
                break;
            case "refresh_token":
                if (!refreshTokens.TryRemove(form.GetValueOrDefault("refresh_token") ?? "", out grant) || grant.ClientId != id)
                    return Error("invalid_grant");
                break;
            default:
                return Error("unsupported_grant_type");
        }

        var access = Jwt(r, grant, new() { ["client_id"] = id, ["scope"] = grant.Scope, ["jti"] = NewHandle() }, audience: id);
        accessTokens[access] = grant with { Expires = DateTime.UtcNow.AddSeconds(TokenLifetime) };
        var refresh = NewHandle();
        refreshTokens[refresh] = grant;
        return Results.Json(new Dictionary<string, object>
        {
            ["access_token"] = access,
            ["token_type"] = "Bearer",
            ["expires_in"] = TokenLifetime,
            ["refresh_token"] = refresh,
            ["id_token"] = IdToken(r, grant, ("at_hash", HalfHash(access))),
            ["scope"] = grant.Scope,
        });
    }

    public IResult UserInfo(HttpRequest r)
    {
        var auth = r.Headers.Authorization.ToString();
        var token = auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? auth[7..].Trim() : null;
        if (token == null || !accessTokens.TryGetValue(token, out var grant) || grant.Expires < DateTime.UtcNow)
            return Results.Json(new { error = "invalid_token" }, statusCode: 401);
        return Results.Json(grant.User.Claims);
    }

    /// <summary>Signs out: the stand-in keeps no sign-in session, so it only sends the browser back.</summary>
    public IResult EndSession(string post_logout_redirect_uri, string state)
    {
        if (string.IsNullOrEmpty(post_logout_redirect_uri))
            return Results.Content("<!DOCTYPE html><html><body><p>You are signed out.</p></body></html>", "text/html");
        var sep = post_logout_redirect_uri.Contains('?') ? "&" : "?";
        return Results.Redirect(state == null ? post_logout_redirect_uri : $"{post_logout_redirect_uri}{sep}state={Uri.EscapeDataString(state)}");
    }

    static IResult Error(string error, int status = 400) => Results.Json(new { error }, statusCode: status);

    string IdToken(HttpRequest r, Grant g, (string Name, string Value) hash)
    {
        var claims = new Dictionary<string, object> { ["auth_time"] = g.AuthTime, [hash.Name] = hash.Value };
        if (g.Nonce != null) claims["nonce"] = g.Nonce;
        return Jwt(r, g, claims, audience: g.ClientId);
    }

    string Jwt(HttpRequest r, Grant g, Dictionary<string, object> claims, string audience)
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        claims["iss"] = Issuer(r);
        claims["sub"] = g.User.Sub;
        claims["aud"] = audience;
        claims["iat"] = now;
        claims["nbf"] = now;
        claims["exp"] = now + TokenLifetime;
        var head = B64(JsonSerializer.SerializeToUtf8Bytes(new { alg = "RS256", typ = "JWT", kid = keyId }));
        var body = B64(JsonSerializer.SerializeToUtf8Bytes(claims));
        var signature = key.SignData(Encoding.ASCII.GetBytes(head + "." + body), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return $"{head}.{body}.{B64(signature)}";
    }

    /// <summary>c_hash and at_hash: the left half of the SHA-256 of the value (RS256).</summary>
    static string HalfHash(string value) => B64(SHA256.HashData(Encoding.ASCII.GetBytes(value))[..16]);

    static string NewHandle() => B64(RandomNumberGenerator.GetBytes(32));

    static string B64(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
}
