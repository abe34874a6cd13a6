using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Velvidor.Data;

/// <summary>Runs the T-SQL scripts a data library embeds under Sql/: the views first, then the procedures.</summary>
public static class SqlScripts
{
    public static void ExecuteScripts(this DatabaseFacade database, Assembly assembly)
    {
        foreach (var name in assembly.GetManifestResourceNames().Where(n => n.StartsWith("Sql/")).OrderBy(n => n.StartsWith("Sql/Procedures/")).ThenBy(n => n))
        {
            using var reader = new StreamReader(assembly.GetManifestResourceStream(name));
            database.ExecuteSqlRaw(reader.ReadToEnd());
        }
    }
}
