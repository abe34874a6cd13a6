using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage;
using Velvidor;
using Velvidor.Bbb.Models;

namespace Velvidor.Bbb;

public class BbbDataSeed : IDataSeeder
{
    private IBbbContext Context { get; }

    public BbbDataSeed(IBbbContext context)
    {
        Context = context;
    }
    /// <summary>
    /// Throws on every call; callers must not rely on it to empty the tables.
    /// </summary>
    public Task CleanAsync()
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Creates the product's own tables (schema "velvidor") that the database lacks; BBB's own
    /// tables are BBB's and are left alone. Both arguments are ignored.
    /// </summary>
    public async Task SeedAsync(string filePath, bool overwrite)
    {
        await CreateTablesAsync(Context.Database, schema => schema == "velvidor");
    }

    /// <summary>
    /// Creates the model's tables whose schema passes the filter and that the database lacks, with
    /// their keys and indexes (a null schema stands for database-wide steps such as extensions).
    /// Returns how many tables were created.
    /// </summary>
    public static async Task<int> CreateTablesAsync(DatabaseFacade database, Func<string, bool> schema)
    {
        var model = database.GetService<IDesignTimeModel>().Model;
        var sql = database.GetService<ISqlGenerationHelper>();
        var created = new HashSet<(string, string)>();
        var steps = new List<MigrationOperation>();
        foreach (var operation in database.GetService<IMigrationsModelDiffer>().GetDifferences(null, model.GetRelationalModel()))
        {
            var keep = operation switch
            {
                EnsureSchemaOperation o => schema(o.Name),
                CreateTableOperation o => schema(o.Schema)
                    && !await database.SqlQuery<bool>($"SELECT to_regclass({sql.DelimitIdentifier(o.Name, o.Schema)}) IS NOT NULL AS \"Value\"").SingleAsync()
                    && created.Add((o.Schema, o.Name)),
                ITableMigrationOperation o => created.Contains((o.Schema, o.Table)),
                AlterDatabaseOperation => schema(null),
                _ => false
            };
            if (keep)
            {
                steps.Add(operation);
            }
        }
        var commands = database.GetService<IMigrationsSqlGenerator>().Generate(steps, model);
        await database.GetService<IMigrationCommandExecutor>().ExecuteNonQueryAsync(commands, database.GetService<IRelationalConnection>());
        return created.Count;
    }
}
