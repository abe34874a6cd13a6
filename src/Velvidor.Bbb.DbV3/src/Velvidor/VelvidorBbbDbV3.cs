/*
 * Registers the Bbb data layer: it adds this layer's AutoMapper profile, binds VelvidorBbbOptions
 * from configuration, registers BbbContext on PostgreSQL through Npgsql, and adds scoped
 * repositories and a data seeder. The options object is read once when Services runs, but it is
 * checked and used inside the AddDbContext callback, which runs when context options are built.
 * Configuration errors therefore appear when a context is first resolved rather than at startup.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.AutoMapper;

namespace Velvidor;

[DependsOn(typeof(VelvidorBbbDomain))]
[DependsOn(typeof(VelvidorEf))]
public class VelvidorBbbDbV3 : VelvidorModule
{
    public override string Name => "Velvidor.Bbb.DbV3";

    public override void Services(ServiceContext context)
    {
        Configure<VelvidorAutoMapperOptions>(options =>
        {
            options.AddProfile<Bbb.VelvidorBbbDbV3Profile>(false);
        });

        var configuration = context.Services.GetConfiguration();
        var options = configuration.GetSection("VelvidorBbbOptions").Get<Bbb.VelvidorBbbOptions>();

        context.Services.AddDbContext<Bbb.BbbContext>(builder =>
            {
                // A missing VelvidorBbbOptions section makes Get return null, and that only fails
                // here, when a context is first requested.
                if (options == null)
                {
                    throw new Exception("VelvidorBbbOptions not found");
                }

                // An empty name falls back to DefaultConnection, so GetConnectionString reads
                // ConnectionStrings:DefaultConnection. The fallback is written into the captured
                // options object and stays there for later calls.
                if (StringValidations.IsNullOrEmpty(options.ConnectionName))
                {
                    options.ConnectionName = "DefaultConnection";
                }

                var connectionString = configuration.GetConnectionString(options.ConnectionName);
                if (connectionString == null)
                {
                    throw new Exception("VelvidorBbbOptions Connection string not found");
                }
                builder.UseNpgsql(connectionString, b =>
                {
                    if (!string.IsNullOrEmpty(options.MigrationsAssembly))
                    {
                        b.MigrationsAssembly(options.MigrationsAssembly);
                    }
                    b.MigrationsHistoryTable(options.MigrationsTableName, options.DefaultSchema);
                });
                builder.ConfigureWarnings(wc =>
                {
                    // Silences the EF Core warning about bool properties configured with a
                    // database default value.
                    wc.Ignore(RelationalEventId.BoolWithDefaultWarning);
                });
            }, ServiceLifetime.Scoped, ServiceLifetime.Scoped);

        // Resolving IBbbContext returns the same scoped BbbContext instance, so both share one
        // change tracker within a scope.
        context.Services.AddScoped<Bbb.IBbbContext>(sp => sp.GetRequiredService<Bbb.BbbContext>());

        context.Services.AddScopedRepository<Bbb.IMeetingService, Bbb.IMeetingRepository, Bbb.MeetingRepository>();

        context.Services.AddScopedRepository<Bbb.IRecordService, Bbb.IRecordRepository, Bbb.RecordRepository>();

        context.Services.AddScopedRepository<Bbb.IMetricService, Bbb.IMetricRepository, Bbb.MetricRepository>();

        // Creates the product's own tables (schema "velvidor") at start.
        context.Services.AddScoped<IDataSeeder, Bbb.BbbDataSeed>();
    }
}
