using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using Velvidor;
using Velvidor.AspNetCore;
using HealthChecks.MongoDb;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Routing;
using Velvidor.AspNetCore.HealthChecks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using HealthChecks.Network;
using HealthChecks.Network.Core;
using HealthChecks.Redis;
using HealthChecks.SqlServer;
using HealthChecks.Uris;
using MongoDB.Driver;
using HealthChecks.System;

namespace Microsoft.Extensions.DependencyInjection
{
    /// <summary>
    /// Provides extension methods to configure health checks for the application, including diagnostics and self-health endpoints.
    /// This extension class integrates various health checks for system diagnostics and application health monitoring.
    /// It supports configurable health check endpoints, including SQL Server, Redis, MongoDB, disk storage, SSL, SMTP, and OpenID Connect server health checks.
    /// </summary>
    public static class HealthChecksExtensions
    {
        /// <summary>
        /// Default registration name used when a caller passes no name; registering two SSL checks
        /// without names would give the same name twice.
        /// </summary>
        private const string SSL_NAME = "ssl";
        private const string DISK_NAME = "diskstorage";


        /// <summary>
        /// Configures health checks in the service collection based on the given options.
        /// This method adds the self health check to the application.
        /// </summary>
        /// <param name="services">The service collection to which the health checks will be added.</param>
        /// <param name="options">The <see cref="VelvidorHealthChecksOptions"/> specifying the enabled check types and their configurations.</param>
        /// <returns>The configured <see cref="IHealthChecksBuilder"/> instance to allow chaining.</returns>
        public static IHealthChecksBuilder AddDefaultHealthChecks(
            this IServiceCollection services,
            VelvidorHealthChecksOptions options)
        {
            // AddHealthChecks can be called more than once; each call returns a builder over the
            // same service collection.
            var builder = services.AddHealthChecks();

            // Add the self health 
            builder.AddCheck("system.self", () => HealthCheckResult.Healthy(), new[] { "live" });

            return builder;
        }

        /// <summary>
        /// Configures endpoint route to add default health checks routing.
        /// </summary>
        /// <param name="builder">The <see cref="IEndpointRouteBuilder"/> to map the checks.</param>
        /// <returns> The current <see cref="IEndpointRouteBuilder"/> instance.</returns>
        public static IEndpointRouteBuilder MapDefaultHealthChecks(this IEndpointRouteBuilder builder)
        {
            // With no predicate, every registered check runs here, including database, network and
            // disk checks.
            builder.MapHealthChecks("/health");
            // Liveness runs only checks tagged "live", so a failing dependency does not mark the
            // process as dead.
            builder.MapHealthChecks("/alive", new HealthCheckOptions()
            {
                Predicate = r => r.Tags.Contains("live")
            });
            return builder;
        }

        /// <summary>
        /// Adds SQL Server health checks to the health check builder using the specified configuration options and connection string.
        /// Each connection string is validated, and the health checks are registered if the connection string is valid.
        /// </summary>
        /// <param name="builder">The <see cref="IHealthChecksBuilder"/> where the SQL Server health checks will be added.</param>
        /// <param name="options">The <see cref="VelvidorHealthChecksOptions"/> that contains the SQL Server health check configurations.</param>
        /// <param name="configuration">The <see cref="IConfiguration"/> used to retrieve configuration values from the connection string or other configuration sources.</param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddSqlServers(
            this IHealthChecksBuilder builder,
            VelvidorHealthChecksOptions options,
            IConfiguration configuration)
        {
            // Disabled entries are skipped before any lookup, so they need no valid connection
            // settings.
            foreach (var item in options.SqlServer.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                // A named connection overrides an inline connection string; if the name is missing
                // from configuration, the result is null and the entry is skipped below.
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                // Entries with no usable connection string are skipped without error, so a
                // misconfigured entry just produces no check.
                if (!connectionString.IsNullOrEmpty())
                {
                    // This writes the default back onto the options item, so the item keeps
                    // "SELECT 1;" afterwards.
                    if (item.HealthQuery.IsNullOrEmpty()) item.HealthQuery = "SELECT 1;";

                    // Each entry needs a distinct Name, because health check registrations are
                    // keyed by name.
                    builder.AddSqlServer(
                        connectionString, item.HealthQuery,
                        name: item.Name, failureStatus: item.FailureStatus,
                        tags: item.Tags);
                }

            }

            return builder;
        }

        /// <summary>
        /// Adds Redis health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddRedisHealthChecks(
            this IHealthChecksBuilder healthChecks,
            VelvidorHealthChecksOptions options,
            IConfiguration configuration)
        {
            foreach (var item in options.Redis.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                if (!connectionString.IsNullOrEmpty())
                {
                    // Name and failure status are passed by position here, so their order must
                    // match the AddRedis signature.
                    healthChecks.AddRedis(connectionString,
                        item.Name, item.FailureStatus, tags: item.Tags);
                }
            }
            return healthChecks;
        }

        /// <summary>
        /// Adds MongoDB health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddMongoDbHealthChecks(
             this IHealthChecksBuilder healthChecks,
             VelvidorHealthChecksOptions options,
             IConfiguration configuration)
        {
            foreach (var item in options.Mongo.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                if (!connectionString.IsNullOrEmpty())
                {
                    // The factory creates a new MongoClient from the captured connection string
                    // when the check's client is resolved.
                    healthChecks.AddMongoDb(t => new MongoClient(connectionString),
                      name: item.Name, failureStatus: item.FailureStatus,
                      tags: item.Tags);
                }
            }
            return healthChecks;
        }

        /// <summary>
        /// Adds disk storage health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddDiskStorageHealthChecks(
            this IHealthChecksBuilder healthChecks,
            VelvidorHealthChecksOptions options,
            IConfiguration configuration)
        {
            foreach (var item in options.Storage.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                if (!connectionString.IsNullOrEmpty())
                {
                    // For this check the connection string holds a drive name, not a connection
                    // string.
                    healthChecks.AddDiskStorageHealthCheck(o =>
                    {
                        // Value is the minimum free space for the drive; an empty or unparsable
                        // value falls back to 500.
                        o.AddDrive(connectionString, item.Value.ToInt(500));
                    }, name: item.Name, failureStatus: item.FailureStatus, tags: item.Tags);
                }
            }

            return healthChecks;
        }

        /// <summary>
        /// Adds URL group health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddUrlGroupHealthChecks(
            this IHealthChecksBuilder healthChecks,
            VelvidorHealthChecksOptions options,
            IConfiguration configuration)
        {
            foreach (var item in options.Url.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                if (!connectionString.IsNullOrEmpty())
                {
                    // The string must be an absolute URI, or constructing the Uri throws while
                    // services are being registered. No failure status is passed, so the library
                    // default applies.
                    healthChecks.AddUrlGroup(new Uri(connectionString), name: item.Name, tags: item.Tags);
                }
            }
            return healthChecks;
        }

        /// <summary>
        /// Adds SSL health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddSslHealthChecks(
            this IHealthChecksBuilder healthChecks,
            VelvidorHealthChecksOptions options,
            IConfiguration configuration)
        {
            foreach (var item in options.Ssl.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                if (!connectionString.IsNullOrEmpty())
                {
                    // Value is how many days before certificate expiry the check starts failing,
                    // defaulting to 30.
                    var checkLeftDays = item.Value.ToInt(30);
                    healthChecks.AddSslHealthCheck(o =>
                    {
                        // The connection string is a host name, and the port is always 443.
                        o.AddHost(connectionString, 443, checkLeftDays);
                    },
                    name: item.Name, failureStatus: item.FailureStatus, tags: item.Tags);
                }
            }
            return healthChecks;
        }

        /// <summary>
        /// Adds SMTP health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddSmtpHealthChecks(
            this IHealthChecksBuilder healthChecks,
            VelvidorHealthChecksOptions options,
            IConfiguration configuration)
        {
            foreach (var item in options.Smtp.Where(t => !t.Disabled))
            {
                // For SMTP, ConnectionName is a configuration section path, not a connection
                // string key, and ConnectionString is ignored; a missing section binds to null and
                // the entry is skipped.
                var SmtpOptions = configuration.GetSection(item.ConnectionName).Get<SmtpOptions>();

                if (SmtpOptions != null)
                {
                    healthChecks.AddSmtpHealthCheck(setup =>
                    {
                        setup.Host = SmtpOptions.Host;
                        setup.Port = SmtpOptions.Port;
                        // The connection is always SSL, and invalid server certificates are
                        // rejected whatever the configuration says.
                        setup.ConnectionType = SmtpConnectionType.SSL;
                        setup.LoginWith(SmtpOptions.User, SmtpOptions.Password);
                        setup.AllowInvalidRemoteCertificates = false;
                    },
                          name: item.Name, failureStatus: item.FailureStatus, tags: item.Tags);
                }

            }

            return healthChecks;
        }

        /// <summary>
        /// Adds IdentityServer health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddIdentityServerHealthChecks(
            this IHealthChecksBuilder healthChecks,
            VelvidorHealthChecksOptions options,
            IConfiguration configuration)
        {
            foreach (var item in options.IdentityServer.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                if (!connectionString.IsNullOrEmpty())
                {
                    // The string must be an absolute URI for the identity server; a relative or
                    // malformed value throws during registration.
                    healthChecks.AddOpenIdConnectServer(new Uri(connectionString), name: item.Name, failureStatus: item.FailureStatus, tags: item.Tags);
                }
            }

            return healthChecks;
        }

        /// <summary>
        /// Adds verify write permission health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public static IHealthChecksBuilder AddVerifyWritePermissionHealthChecks(
           this IHealthChecksBuilder healthChecks,
           VelvidorHealthChecksOptions options,
           IConfiguration configuration)
        {
            foreach (var item in options.VerifyWritePermission.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    // The special name "WebRootPath" takes the path from the hosting environment
                    // instead of the connection strings section.
                    if (item.ConnectionName == "WebRootPath")
                    {
                        var hostingEnvironment = healthChecks.Services.GetHostingEnvironment();
                        connectionString = hostingEnvironment.WebRootPath;
                    }
                    else
                        connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                if (!connectionString.IsNullOrEmpty())
                {
                    // The check tries to write to the folder given by the resolved path.
                    healthChecks.AddCheck(item.Name,
                        new VerifyWritePermissionsHealthCheck(connectionString),
                        failureStatus: item.FailureStatus,
                        tags: item.Tags);
                }

            }

            return healthChecks;
        }

        /// <summary>
        /// Adds a custom SSL health check to the ASP.NET Core health check builder with configurable options.
        /// </summary>
        /// <param name="builder">The <see cref="IHealthChecksBuilder"/> to add the SSL health check to.</param>
        /// <param name="setup">An optional delegate to configure <see cref="CynoLorslHealthCheckOptions"/>.</param>
        /// <param name="name">The name of the health check. Default is "ssl".</param>
        /// <param name="failureStatus">Optional <see cref="HealthStatus"/> to report when the check fails.</param>
        /// <param name="tags">Optional tags for the health check, useful for filtering.</param>
        /// <param name="timeout">An optional <see cref="TimeSpan"/> defining the health check timeout.</param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddCynoLorslHealthCheck(this IHealthChecksBuilder builder,
            Action<CynoLorslHealthCheckOptions>? setup,
            string? name = null,
            HealthStatus? failureStatus = null,
            IEnumerable<string>? tags = null,
            TimeSpan? timeout = null)
        {
            // Options are built once at registration and shared by every check instance the
            // factory creates.
            var options = new CynoLorslHealthCheckOptions();
            setup?.Invoke(options);
            return builder.Add(new HealthCheckRegistration(
                name ?? SSL_NAME,
                sp => new CynoLorslHealthCheck(options),
                failureStatus,
                tags,
                timeout));
        }

        /// <summary>
        /// Adds Velvidor disk storage health check.
        /// </summary>
        /// <param name="builder">IHealthChecksBuilder.</param>
        /// <param name="setup">The action to config options</param>
        /// <param name="name"></param>
        /// <param name="failureStatus"></param>
        /// <param name="tags"></param>
        /// <param name="timeout">The number in seconds used to set the <see cref="HealthCheckRegistration.Timeout"/> value of the <see cref="IHealthCheck"/> that is added.</param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddVelvidorDiskStorageHealthCheck(this IHealthChecksBuilder builder,Action<VelvidorDiskStorageOptions>? setup,
            string? name = null,
            HealthStatus? failureStatus = null,
            IEnumerable<string>? tags = null,
            TimeSpan? timeout = null)
        {
            var options = new VelvidorDiskStorageOptions();
            setup?.Invoke(options);
            // As with the SSL check, a single options instance is captured and reused by each
            // created check.
            return builder.Add(new HealthCheckRegistration(
                name ?? DISK_NAME,
                sp => new VelvidorDiskStorageHealthCheck(options),
                failureStatus,
                tags,
                timeout));
        }

        /// <summary>
        /// Adds Velvidor SSL health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddCynoLorslHealthChecks(
            this IHealthChecksBuilder healthChecks,
            VelvidorHealthChecksOptions options,
            IConfiguration configuration)
        {
            // This reads the same Ssl list as AddSslHealthChecks, so calling both registers two
            // checks with the same names for each entry.
            foreach (var item in options.Ssl.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                if (!connectionString.IsNullOrEmpty())
                {
                    healthChecks.AddCynoLorslHealthCheck(o =>
                    {
                        // Degraded below 30 days left and unhealthy below 7 by default, so
                        // ValueDegraded should be larger than ValueUnhealthy.
                        o.AddHost(connectionString, 443, item.ValueDegraded.ToInt(30), item.ValueUnhealthy.ToInt(7));
                    },
                    name: item.Name, failureStatus: item.FailureStatus, tags: item.Tags);
                }
            }
            return healthChecks;
        }

        /// <summary>
        /// Adds Velvidor disk storage health checks to the health check builder using the specified configuration options and connection string.
        /// </summary>
        /// <param name="healthChecks"></param>
        /// <param name="options"></param>
        /// <param name="configuration"></param>
        /// <returns> The <see cref="IHealthChecksBuilder"/> instance to allow method chaining</returns>
        public static IHealthChecksBuilder AddVelvidorDiskStorageHealthChecks(
            this IHealthChecksBuilder healthChecks,
            VelvidorHealthChecksOptions options,
            IConfiguration configuration)
        {
            // This reads the same Storage list as AddDiskStorageHealthChecks; calling both would
            // register the same names twice.
            foreach (var item in options.Storage.Where(t => !t.Disabled))
            {
                var connectionString = item.ConnectionString;
                if (!item.ConnectionName.IsNullOrEmpty())
                {
                    connectionString = configuration.GetConnectionString(item.ConnectionName);
                }

                if (!connectionString.IsNullOrEmpty())
                {
                    healthChecks.AddVelvidorDiskStorageHealthCheck(o =>
                    {
                        // The unhealthy threshold defaults to 1000 and the degraded one to 10000,
                        // so free space between the two reports Degraded.
                        o.AddDrive(connectionString, item.ValueUnhealthy.ToInt(1000), item.ValueDegraded.ToInt(10000));
                    },
                    name: item.Name, failureStatus: item.FailureStatus, tags: item.Tags);
                }
            }

            return healthChecks;
        }
    }
}
