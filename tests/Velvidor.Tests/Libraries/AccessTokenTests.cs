extern alias examples;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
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
                oidc.Apply(services);
                services.AddHttpClient<AccessTokenService2>().ConfigurePrimaryHttpMessageHandler(oidc.Handler);
            }));
        CampusExample.Scope(server.Services).Dispose();
        using var client = OidcStandIn.AppClient(server.CreateHandler());
        await oidc.SignInAsync(client, "admin", "admin", $"/tokens/{service}");

        var first = await client.GetStringAsync($"/tokens/{service}");
        Assert.Equal("1", new JsonWebToken(first).Subject);
        Assert.Equal(first, await client.GetStringAsync($"/tokens/{service}"));
        await client.PostAsync("/tokens/expire", null);
        var refreshed = await client.GetStringAsync($"/tokens/{service}");
        Assert.NotEqual(first, refreshed);
        Assert.Equal("1", new JsonWebToken(refreshed).Subject);
        Directory.Delete(folder, true);
    }
}
