using System.Collections.Concurrent;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Npgsql;

namespace Velvidor.Tests.BbbApiV3;

/// <summary>
/// P1 started from its own Program (WebApp and the module tree) in the test host, against a test
/// database on the local PostgreSQL and a BBB file tree under a temporary folder.
/// </summary>
public class ApiV3Host : WebApplicationFactory<Program>
{
    public const string Database = "velvidor_test";
    public static readonly string Server = Environment.GetEnvironmentVariable("VELVIDOR_TEST_PG") ?? "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres";
    public string ConnectionString => $"{Server};Database={Database}";
    public string BbbPath { get; } = Directory.CreateTempSubdirectory("velvidor-bbb-").FullName;
    public ConcurrentQueue<string> Logs { get; } = new();

    public ApiV3Host()
    {
        using (var connection = new NpgsqlConnection(Server + ";Database=postgres"))
        {
            connection.Open();
            using var command = new NpgsqlCommand($"DROP DATABASE IF EXISTS {Database} WITH (FORCE); CREATE DATABASE {Database};", connection);
            command.ExecuteNonQuery();
        }
        Environment.SetEnvironmentVariable("ConnectionStrings__DefaultConnection", ConnectionString);
        Environment.SetEnvironmentVariable("VelvidorBbbOptions__Paths__0__Path", Path.Combine(BbbPath, "bigbluebutton"));
        Environment.SetEnvironmentVariable("VelvidorBbbOptions__Paths__1__Path", Path.Combine(BbbPath, "log"));
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.ConfigureLogging(logging => logging.AddProvider(new QueueLoggerProvider(Logs)));
    }

    /// <summary>A client carrying a bearer token signed with the program's own Jwt settings.</summary>
    public HttpClient CreateAuthorizedClient()
    {
        var jwt = Services.GetRequiredService<IConfiguration>().GetSection("Jwt");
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

    private class QueueLoggerProvider(ConcurrentQueue<string> queue) : ILoggerProvider, ILogger
    {
        public ILogger CreateLogger(string categoryName) => this;
        public IDisposable BeginScope<TState>(TState state) => null;
        public bool IsEnabled(LogLevel logLevel) => true;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            => queue.Enqueue(formatter(state, exception));
        public void Dispose() { }
    }
}

[CollectionDefinition(nameof(ApiV3Collection))]
public class ApiV3Collection : ICollectionFixture<ApiV3Host> { }
