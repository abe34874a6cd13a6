/*
 * Starts the program under test in-process against a PostgreSQL database made for this process, a
 * separately started BBB app from the bbbstub alias, and a temporary folder tree. The constructor
 * creates the database and points the program at these through environment variables. It then
 * touches Services, which builds the host, and creates BBB's tables. ConfigureWebHost removes the
 * program's own background workers and records their names, so tests drive each worker's step
 * through Run. Db and Run open a fresh DI scope per call, and DisposeAsync stops both apps before
 * dropping the database.
 */
extern alias bbbstub;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Hosting;
using Velvidor.Bbb;
using Velvidor.Bbb.HttpApi;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Velvidor.Tests.BbbApiV3;

/// <summary>
/// P1 from its own Program on a test database of the local PostgreSQL (BBB's tables from 063's model), stubs/bbb and a
/// BBB file tree in a temporary folder; the workers' loops are taken out, the tests run their steps.
/// </summary>
public class ApiV3Host : WebApplicationFactory<Program>
{
    /// <summary>
    /// The process id keeps concurrent test runs on one server from sharing or dropping each
    /// other's database.
    /// </summary>
    public static readonly string Database = $"velvidor_test_{Environment.ProcessId}";
    /// <summary>
    /// VELVIDOR_TEST_PG overrides the server connection; it carries no Database key, which
    /// ConnectionString and the admin connections append themselves.
    /// </summary>
    public static readonly string Server = Environment.GetEnvironmentVariable("VELVIDOR_TEST_PG") ?? "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres";
    public string ConnectionString => $"{Server};Database={Database}";
    /// <summary>
    /// Created once per host; the Paths and Files settings set in the constructor all point inside
    /// it.
    /// </summary>
    public string BbbPath { get; } = Directory.CreateTempSubdirectory("velvidor-bbb-").FullName;
    public string Root => Path.Combine(BbbPath, "bigbluebutton");
    public List<string> Workers { get; } = new();
    /// <summary>
    /// Bound to port 0 so a free port is chosen; the real address is read from Urls only after
    /// StartAsync.
    /// </summary>
    public WebApplication Bbb { get; } = bbbstub::Velvidor.Stubs.Bbb.BbbStub.Build("http://127.0.0.1:0", "test-secret");

    public ApiV3Host()
    {
        // Connects to the postgres maintenance database, since a database cannot be dropped or
        // created from a connection to itself.
        using (var connection = new NpgsqlConnection(Server + ";Database=postgres"))
        {
            connection.Open();
            // WITH (FORCE) ends any leftover sessions, so a database left by an earlier crashed
            // run with the same process id is replaced.
            using var command = new NpgsqlCommand($"DROP DATABASE IF EXISTS {Database} WITH (FORCE); CREATE DATABASE {Database};", connection);
            command.ExecuteNonQuery();
        }
        // Double underscores map to configuration sections; these must be set before Services is
        // first read, because that builds the program's host and reads its configuration.
        Environment.SetEnvironmentVariable("ConnectionStrings__DefaultConnection", ConnectionString);
        Environment.SetEnvironmentVariable("VelvidorBbbOptions__Paths__0__Path", Path.Combine(BbbPath, "bigbluebutton"));
        Environment.SetEnvironmentVariable("VelvidorBbbOptions__Paths__1__Path", Path.Combine(BbbPath, "log"));
        Environment.SetEnvironmentVariable("VelvidorBbbOptions__Files__0__Path", Path.Combine(BbbPath, "bbb-web.properties"));
        // Started before the URL is published so the address carries the bound port.
        Bbb.StartAsync().GetAwaiter().GetResult();
        Environment.SetEnvironmentVariable("VelvidorBbbOptions__Url", Bbb.Urls.First());
        Environment.SetEnvironmentVariable("VelvidorBbbOptions__Secret", "test-secret");
        // This first access to Services builds and starts the program's host with the settings
        // above.
        using var scope = Services.CreateScope();
        var bbb = scope.ServiceProvider.GetRequiredService<BbbContext>().Database;
        // Functions of BBB's own schema that its generated columns use.
        bbb.ExecuteSqlRaw("""
            CREATE EXTENSION IF NOT EXISTS unaccent;
            CREATE OR REPLACE FUNCTION immutable_lower_unaccent(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT lower(public.unaccent('public.unaccent', $1)) $$;
            CREATE OR REPLACE FUNCTION remove_emojis(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT regexp_replace($1, '[\U0001F000-\U0001FAFF\u2600-\u27BF]', '', 'g') $$;
            """);
        // Must run after the functions above exist, since generated columns refer to them; the
        // predicate leaves out the velvidor schema.
        BbbDataSeed.CreateTablesAsync(bbb, schema => schema != "velvidor").GetAwaiter().GetResult();
    }

    /// <summary>
    /// Blocks on the step inside its own scope, so scoped services such as BbbContext are disposed
    /// after each step; callers wrap plain tasks with ContinueWith to get a value and rethrow
    /// failures.
    /// </summary>
    public T Run<T>(Func<IServiceProvider, Task<T>> step)
    {
        using var scope = Services.CreateScope();
        return step(scope.ServiceProvider).GetAwaiter().GetResult();
    }

    public void Db(Action<BbbContext> fill)
    {
        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<BbbContext>();
        fill(db);
        // One SaveChanges after fill, so everything fill adds is written together.
        db.SaveChanges();
    }

    public override async ValueTask DisposeAsync()
    {
        // The program's host is stopped first so nothing still uses the database when it is
        // dropped.
        await base.DisposeAsync();
        await Bbb.DisposeAsync();
        // Closes the pooled connections this process still holds to the test database.
        NpgsqlConnection.ClearAllPools();
        using var connection = new NpgsqlConnection(Server + ";Database=postgres");
        connection.Open();
        using var command = new NpgsqlCommand($"DROP DATABASE IF EXISTS {Database} WITH (FORCE);", connection);
        command.ExecuteNonQuery();
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.ConfigureTestServices(services =>
        {
            // ToList snapshots the matches so removing descriptors does not alter the sequence
            // being enumerated; only factory registrations declared in ScanWorker's assembly are
            // taken.
            foreach (var worker in services.Where(d => d.ServiceType == typeof(IHostedService) && d.ImplementationFactory?.Method.DeclaringType?.Assembly == typeof(ScanWorker).Assembly).ToList())
            {
                // Each factory is called once with an empty provider just to read the worker's
                // type name, so this works only while those factories resolve nothing when called.
                Workers.Add(worker.ImplementationFactory(new ServiceCollection().BuildServiceProvider()).GetType().Name);
                services.Remove(worker);
            }
        });
    }

    /// <summary>A client carrying a bearer token signed with the program's own Jwt settings.</summary>
    public HttpClient CreateAuthorizedClient()
    {
        var jwt = Services.GetRequiredService<IConfiguration>().GetSection("Jwt");
        // Signed HMAC-SHA256 with the UTF-8 bytes of Jwt:Key and the configured issuer and
        // audience, so the program's own validation accepts it for ten minutes.
        var token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = jwt["Issuer"],
            Audience = jwt["Audience"],
            Subject = new ClaimsIdentity([new Claim("sub", "tester")]),
            Expires = DateTime.UtcNow.AddMinutes(10),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(jwt["Key"])), SecurityAlgorithms.HmacSha256),
        });
        var client = CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return client;
    }
}

/// <summary>
/// xUnit builds one ApiV3Host for every class in this collection, runs those classes one at a time,
/// and disposes the host after the last.
/// </summary>
[CollectionDefinition(nameof(ApiV3Collection))]
public class ApiV3Collection : ICollectionFixture<ApiV3Host> { }
