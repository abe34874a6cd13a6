using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Text.Json;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Velvidor.Tests.Campus;

namespace Velvidor.Tests.SignIn;

/// <summary>
/// The web apps' sign-in (015 AppStartup.AddOpenIdAuthentication, with Live.Manage's App settings) against stubs/oidc,
/// in a host of the test's own that serves one [Authorize] page.
/// </summary>
[Collection(nameof(CampusCollection))]
public class SignInTests(CampusDb campus)
{
    /// <summary>AppStartup with the settings of 053's appsettings.json and nothing else.</summary>
    sealed class SignInStartup(IWebHostEnvironment env) : AppStartup<SignInStartup>(env, NullLoggerFactory.Instance)
    {
        public override string Key => "signin.test";
        public override string Version => "1";
        public override void AddDbServices(IServiceCollection services) { }
        public override IConfigurationBuilder Builder(IWebHostEnvironment env, ILoggerFactory factory, params string[] jsonFiles) =>
            new ConfigurationBuilder().AddJsonFile(Path.Combine(Repo, "053_Velvidor", "appsettings.json"));
    }

    static string Repo => Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));

    [Fact]
    public async Task A_user_of_the_seed_signs_in_with_the_stand_in_and_gets_his_TDb_id_and_roles()
    {
        await using var oidc = await OidcStandIn.StartAsync();
        // Built as Live.Manage's Program builds its host (WebHostBuilder with a Startup), whose container stays open
        // to the service registration that AppStartup's OIDC options make when they are first read.
        using var server = new TestServer(new WebHostBuilder()
            .ConfigureServices((context, services) =>
            {
                var startup = new SignInStartup(context.HostingEnvironment);
                startup.AddOpenIdAuthentication(services, startup.Configuration);
                oidc.Apply(services);
                services.AddRouting();
            })
            .Configure(app => app.UseRouting().UseAuthentication().UseAuthorization().UseEndpoints(e =>
                e.MapGet("/", [Authorize] (ClaimsPrincipal u) => new { sub = u.FindFirstValue("sub"), name = u.Identity.Name, roles = u.FindAll("role").Select(c => c.Value) }))));
        using var client = OidcStandIn.AppClient(server.CreateHandler());

        await Assert.ThrowsAsync<InvalidOperationException>(() => oidc.SignInAsync(client, "student1", "wrong"));
        var callback = await oidc.SignInAsync(client, "student1", "student1");
        Assert.Equal(HttpStatusCode.Redirect, callback.StatusCode);

        var body = await client.GetStringAsync("/");
        using var me = JsonDocument.Parse(body);
        using var scope = campus.Scope();
        var user = scope.Db().User.Single(t => t.UserName == "student1@velvidor.local");
        Assert.Equal(user.Id.ToString(), me.RootElement.GetProperty("sub").GetString());
        Assert.Equal($"{user.Name} {user.Surname}", me.RootElement.GetProperty("name").GetString());
        Assert.Equal(["Student"], me.RootElement.GetProperty("roles").EnumerateArray().Select(r => r.GetString()));
    }
}
