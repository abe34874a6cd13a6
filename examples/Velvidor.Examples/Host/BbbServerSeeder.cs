/*
 * Prepares the example's PostgreSQL database. SeedAsync first connects to the postgres database
 * and creates the configured database if pg_database has no row for it. It then goes through the
 * EF context to install unaccent and two immutable SQL functions, and last creates the tables. The
 * order matters: the context can only connect once its database exists, and the functions must
 * exist before the tables whose generated columns call them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Npgsql;
using Velvidor.Bbb;

namespace Velvidor.Examples.Host;

/// <summary>
/// Makes the example's database on the local PostgreSQL when it is missing, with BBB's own tables
/// (made from 063's model) and the functions their generated columns use, as on a BBB 3 server.
/// </summary>
public class BbbServerSeeder(BbbContext db, IConfiguration configuration) : IDataSeeder
{
    public async Task SeedAsync(string filePath, bool overwrite)
    {
        var builder = new NpgsqlConnectionStringBuilder(configuration.GetConnectionString("DefaultConnection"));
        var database = builder.Database;
        // The target may not exist yet, so the existence check and CREATE DATABASE run against the
        // postgres database instead.
        builder.Database = "postgres";
        await using (var connection = new NpgsqlConnection(builder.ConnectionString))
        {
            await connection.OpenAsync();
            await using var exists = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = @name", connection);
            exists.Parameters.AddWithValue("name", database);
            if (await exists.ExecuteScalarAsync() == null)
            {
                // CREATE DATABASE takes no parameters, so the name is inlined in double quotes
                // with any double quotes removed from it.
                await using var create = new NpgsqlCommand($"CREATE DATABASE \"{database.Replace("\"", "")}\"", connection);
                await create.ExecuteNonQueryAsync();
            }
        }
        await db.Database.ExecuteSqlRawAsync("""
            CREATE EXTENSION IF NOT EXISTS unaccent;
            CREATE OR REPLACE FUNCTION immutable_lower_unaccent(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT lower(public.unaccent('public.unaccent', $1)) $$;
            CREATE OR REPLACE FUNCTION remove_emojis(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT regexp_replace($1, '[\U0001F000-\U0001FAFF\u2600-\u27BF]', '', 'g') $$;
            """);
        // The filter admits every schema except velvidor.
        await BbbDataSeed.CreateTablesAsync(db.Database, schema => schema != "velvidor");
    }

    public Task CleanAsync() => Task.CompletedTask;
}
