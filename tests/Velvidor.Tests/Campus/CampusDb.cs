/*
 * Seeds one campus database file with TDbInit and the JSON rows, then hands out scopes. Scope
 * opens the shared file for reads, and Copy opens a private copy for tests that write. Every
 * provider opened is remembered, so Dispose can release it and delete its file.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Data;
using Velvidor.Data.Seed;

namespace Velvidor.Tests.Campus;

/// <summary>TDb seeded once by TDbInit on the SQL Server stand-in; readers share it (Scope), writers take a Copy.</summary>
public class CampusDb : IDisposable
{
    /// <summary>
    /// A null File in an entry stands for the shared database file.
    /// </summary>
    private readonly List<(ServiceProvider Services, string File)> opened = new();

    public string File { get; } = Path.GetTempFileName();

    public CampusDb()
    {
        using var scope = Scope();
        TDbInit.Initialize(scope.ServiceProvider);
        AddRows(scope.Db());
    }

    /// <summary>The rows users' work makes, from campus-rows.json.</summary>
    public static void AddRows(TDb db) => TDbInit.AddRows(db, Path.Combine(AppContext.BaseDirectory, "Campus", "campus-rows.json"), "Rows");

    public IServiceScope Scope(string file = null)
    {
        // Each call builds its own provider, so scopes never share a context.
        var services = new ServiceCollection().AddDbContext<TDb>(o => o.UseSqlServer($"Data Source={file ?? File}")).BuildServiceProvider();
        lock (opened) opened.Add((services, file));
        return services.CreateScope();
    }

    public IServiceScope Copy()
    {
        var file = Path.GetTempFileName();
        // Copies the seeded file so that writes stay out of the shared one.
        System.IO.File.Copy(File, file, true);
        return Scope(file);
    }

    public void Dispose()
    {
        foreach (var (services, file) in opened)
        {
            services.Dispose();
            // The shared file may be listed more than once; File.Delete does nothing once it is
            // gone.
            System.IO.File.Delete(file ?? File);
        }
    }
}

public static class CampusScopeExtensions
{
    public static TDb Db(this IServiceScope scope) => scope.ServiceProvider.GetRequiredService<TDb>();
}

[CollectionDefinition(nameof(CampusCollection))]
public class CampusCollection : ICollectionFixture<CampusDb>;
