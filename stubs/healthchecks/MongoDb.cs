// Stand-in for AspNetCore.HealthChecks.MongoDb: the served 9.0.0 needs MongoDB.Driver 3, while this build keeps
// the 2.x driver; the same check on the 2.x driver.
using HealthChecks.MongoDb;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using MongoDB.Driver;

namespace HealthChecks.MongoDb
{
    /// <summary>Healthy when the server lists its databases.</summary>
    public class MongoDbHealthCheck(IMongoClient client) : IHealthCheck
    {
        public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            try
            {
                // Always lists database names; the public check, given a database name, pings that
                // database instead, an option this stub lacks.
                using var cursor = await client.ListDatabaseNamesAsync(cancellationToken);
                await cursor.FirstOrDefaultAsync(cancellationToken);
                return HealthCheckResult.Healthy();
            }
            catch (Exception ex)
            {
                return new HealthCheckResult(context.Registration.FailureStatus, exception: ex);
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class MongoDbHealthCheckBuilderExtensions
    {
        public static IHealthChecksBuilder AddMongoDb(this IHealthChecksBuilder builder, Func<IServiceProvider, IMongoClient> clientFactory,
            string name = "mongodb", HealthStatus? failureStatus = null, IEnumerable<string> tags = null, TimeSpan? timeout = null)
            => builder.Add(new HealthCheckRegistration(name ?? "mongodb", sp => new MongoDbHealthCheck(clientFactory(sp)), failureStatus, tags, timeout));
    }
}
