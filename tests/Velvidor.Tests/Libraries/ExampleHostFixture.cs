/*
 * Starts the examples' module host in the background, with command-line switches that point it at
 * a new PostgreSQL database, a temporary folder and a free loopback port. It then polls /alive
 * until the host answers. Tests in ExampleHostCollection share one instance and reach the host
 * through Client; Db writes BBB tables directly, and Token signs bearer tokens. DisposeAsync drops
 * the database and deletes the folder.
 */
extern alias examples;
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Npgsql;
using Velvidor.Bbb;
using Velvidor.DependencyInjection;

namespace Velvidor.Tests.Libraries;

/// <summary>
/// The examples' module host (`host`), started as its command starts it, on a free port, with its
/// own database on the local PostgreSQL and its own temporary folders; Redis on 127.0.0.1:6379.
/// </summary>
public class ExampleHostFixture : IAsyncLifetime
{
    /// <summary>
    /// The connection prefix is the one BbbApiV3's host uses, and only the Database part is
    /// appended to it.
    /// </summary>
    public static readonly string Server = BbbApiV3.ApiV3Host.Server;
    public string Database { get; } = "velvidor_ex_" + Guid.NewGuid().ToString("N")[..8];
    public string ConnectionString => $"{Server};Database={Database}";
    public string Folder { get; } = Directory.CreateTempSubdirectory("velvidor-examples-").FullName;
    public string StoragePath => Path.Combine(Folder, "storage");
    public string TasksPath => Path.Combine(Folder, "tasks");
    public int Port { get; } = FreePort();
    public string Url => $"http://127.0.0.1:{Port}";
    public HttpClient Client { get; private set; }

    public static int FreePort()
    {
        // Port 0 lets the operating system choose a free port, and the listener is stopped at once
        // so that the host can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public async Task InitializeAsync()
    {
        // A content root of its own: the test folder holds other programs' appsettings.json.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "examples.json"), Path.Combine(Folder, "examples.json"));
        // These switches override examples.json in the content root for this run only.
        string[] args =
        [
            $"--contentRoot={Folder}",
            $"--urls={Url}",
            $"--ConnectionStrings:DefaultConnection={ConnectionString}",
            $"--StorageOptions:Path={StoragePath}",
            $"--StorageOptions:Endpoint={Url}",
            $"--VelvidorTaskingOptions:LogPath={TasksPath}",
            $"--HealthChecks:VerifyWritePermission:0:ConnectionString={Folder}",
            $"--HealthChecks:Url:0:ConnectionString={Url}/alive",
        ];
        // RunAsync runs until the host stops, so it is started on the thread pool. It is kept as
        // run only to bring a startup failure to the surface.
        var run = Task.Run(() => examples::Velvidor.Examples.Host.ExampleHost.RunAsync(args));
        Client = new HttpClient { BaseAddress = new Uri(Url) };
        // Polls every 500 ms. Refused connections are retried 120 times, about a minute, after
        // which the exception escapes and fails the fixture.
        for (var i = 0; ; i++)
        {
            try
            {
                if ((await Client.GetAsync("/alive")).IsSuccessStatusCode) return;
            }
            catch (HttpRequestException) when (i < 120)
            {
                // A host that stopped at its start says why.
                if (run.IsCompleted) await run;
            }
            await Task.Delay(500);
        }
    }

    /// <summary>BBB's own context on the host's database, for rows a BBB server would have.</summary>
    public void Db(Action<BbbContext> fill)
    {
        // This separate container holds only BbbContext, over the host's connection string, so
        // rows are written straight to the host's database.
        using var services = new ServiceCollection().AddScoped<ILazyServiceProvider, LazyServiceProvider>()
            .AddDbContext<BbbContext>(o => o.UseNpgsql(ConnectionString)).BuildServiceProvider();
        using var scope = services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<BbbContext>();
        fill(db);
        // fill only adds or changes rows; SaveChanges stores them here.
        db.SaveChanges();
    }

    /// <summary>A bearer token signed with the example's Jwt settings (examples.json).</summary>
    public string Token() => new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
    {
        Issuer = "velvidor",
        Audience = "velvidor.examples",
        Subject = new ClaimsIdentity([new Claim("sub", "7"), new Claim("name", "Tester")]),
        Expires = DateTime.UtcNow.AddMinutes(10),
        SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes("change-this-signing-key-of-at-least-32-bytes")), SecurityAlgorithms.HmacSha256),
    });

    public async Task DisposeAsync()
    {
        Client.Dispose();
        await using var connection = new NpgsqlConnection(Server + ";Database=postgres");
        await connection.OpenAsync();
        // WITH (FORCE) drops the database even while the host still holds connections to it.
        await using var drop = new NpgsqlCommand($"DROP DATABASE IF EXISTS {Database} WITH (FORCE)", connection);
        await drop.ExecuteNonQueryAsync();
        Directory.Delete(Folder, true);
    }
}

/// <summary>
/// Tests in this collection share the one fixture and do not run in parallel with each other.
/// </summary>
[CollectionDefinition(nameof(ExampleHostCollection))]
public class ExampleHostCollection : ICollectionFixture<ExampleHostFixture>;
