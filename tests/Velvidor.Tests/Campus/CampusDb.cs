using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Data;
using Velvidor.Data.Seed;

namespace Velvidor.Tests.Campus;

/// <summary>
/// The campus database TDb, made and seeded once by the product's initialiser (TDbInit) on the SQL
/// Server stand-in (tests run with -p:SqlServerStandIn=true). Tests that only read share it through
/// Scope(); a test that changes rows takes its own copy of the seeded file through Copy().
/// </summary>
public class CampusDb : IDisposable
{
    private readonly List<(ServiceProvider Services, string File)> opened = new();

    public string File { get; } = Path.GetTempFileName();

    public CampusDb()
    {
        using var scope = Scope();
        TDbInit.Initialize(scope.ServiceProvider);
        AddRows(scope.Db());
    }

    /// <summary>Puts the rows users' work makes (contents, exams, assignments, live classes, enrolment stats) from campus-rows.json.</summary>
    public static void AddRows(TDb db) => TDbInit.AddRows(db, Path.Combine(AppContext.BaseDirectory, "Campus", "campus-rows.json"), "Rows");

    /// <summary>A scope of a provider that registers TDb as the apps do, on the seeded file (or the given one).</summary>
    public IServiceScope Scope(string file = null)
    {
        var services = new ServiceCollection().AddDbContext<TDb>(o => o.UseSqlServer($"Data Source={file ?? File}")).BuildServiceProvider();
        lock (opened) opened.Add((services, file));
        return services.CreateScope();
    }

    /// <summary>A scope on a fresh copy of the seeded database, for a test that changes rows.</summary>
    public IServiceScope Copy()
    {
        var file = Path.GetTempFileName();
        System.IO.File.Copy(File, file, true);
        return Scope(file);
    }

    public void Dispose()
    {
        foreach (var (services, file) in opened)
        {
            services.Dispose();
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
