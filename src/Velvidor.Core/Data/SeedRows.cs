using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

/// <summary>Adds the rows of one table of a seed file: the set is the context's DbSet property of that name.</summary>
public static class SeedRows
{
    public static void AddRows(this DbContext db, string set, JsonNode rows)
    {
        var type = db.GetType().GetProperty(set).PropertyType.GetGenericArguments()[0];
        foreach (var row in rows.AsArray())
            db.Add(row.Deserialize(type));
        db.SaveChanges();
    }
}
