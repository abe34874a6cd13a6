using Microsoft.EntityFrameworkCore;

namespace Velvidor.Live.Data;

/// <summary>Makes LiveDb when it is missing: the tables from the model, then the view and procedures of the T-SQL scripts in Sql/.</summary>
public static class LiveDbInit
{
    public static void Initialize(LiveDb db)
    {
        db.Database.EnsureCreated();
        var assembly = typeof(LiveDbInit).Assembly;
        foreach (var name in assembly.GetManifestResourceNames().Where(n => n.StartsWith("Sql/")).OrderBy(n => n.StartsWith("Sql/Procedures/")).ThenBy(n => n))
        {
            using var reader = new StreamReader(assembly.GetManifestResourceStream(name));
            db.Database.ExecuteSqlRaw(reader.ReadToEnd());
        }
    }
}
