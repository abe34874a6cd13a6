using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Data;

namespace Velvidor.Live.Data;

/// <summary>Makes LiveDb at start when it is missing, as TDbInit does for the campus database.</summary>
public static class LiveDbInit
{
    /// <summary>The configuration rows of LiveDb (the workers' Service rows): Seed/live.json beside the app.</summary>
    public static string SeedPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Seed", "live.json");

    /// <summary>Startup entry point: LiveDb must be registered in the given provider.</summary>
    public static void Initialize(IServiceProvider serviceProvider) => Initialize(serviceProvider.GetRequiredService<LiveDb>());

    /// <summary>Makes the tables, the view and procedures, then the configuration rows.</summary>
    public static void Initialize(LiveDb context)
    {
        // The tables come from the model; the view and procedures from the scripts in Sql/.
        context.Database.EnsureCreated();
        CreateObjects(context);
        CreateRows(context);
    }

    /// <summary>Creates the views and then the procedures from the T-SQL scripts shipped in Sql/.</summary>
    public static void CreateObjects(LiveDb db) => db.Database.ExecuteScripts(typeof(LiveDbInit).Assembly);

    /// <summary>Adds the seed's rows of each table that has none yet.</summary>
    public static void CreateRows(LiveDb db)
    {
        foreach (var (set, rows) in JsonNode.Parse(File.ReadAllText(SeedPath)).AsObject())
        {
            if (!((IQueryable<object>)typeof(LiveDb).GetProperty(set).GetValue(db)).Any())
                db.AddRows(set, rows);
        }
    }
}
