/*
 * Configures tasking: log path, database schema, connection name, migrations table and assembly,
 * and the store kind. Every setting except LogPath has a default.
 */
using Velvidor.UI;

namespace Velvidor;

public class VelvidorTaskingOptions
{
    /// <summary>
    /// Has no default, so it stays null unless configured.
    /// </summary>
    public string LogPath { get; set; }
    public string DefaultSchema { get; set; } = "Tasking";
    public string ConnectionName { get; set; } = "Tasking";
    public string MigrationsTableName { get; set; } = "Migrations";
    public string MigrationsAssembly { get; set; } = "Velvidor.Tasking.Migrations";
    public TaskingStore Store { get; set; } = TaskingStore.Hybrid;
}
