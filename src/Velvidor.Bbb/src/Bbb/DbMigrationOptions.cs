namespace Velvidor
{
    /// <summary>
    /// Where a module's database lives: the connection string's name, and the assembly, table and
    /// schema of its migrations (the table name defaults to EF Core's own).
    /// </summary>
    public class DbMigrationOptions
    {
        public string ConnectionName { get; set; }
        public string MigrationsAssembly { get; set; }
        public string MigrationsTableName { get; set; } = "__EFMigrationsHistory";
        public string DefaultSchema { get; set; }
    }
}
