using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Velvidor.Campus.Sync;
using Velvidor.Campus.Sync.Pritavik;
using Velvidor.Campus.Sync.Welnevik;
using Velvidor.Data;
using Velvidor.Data.Seed;

namespace Velvidor.Examples.Sync;

/// <summary>
/// What the campus admin site (not in the repository) holds for the sync examples: the campus database (made and seeded
/// by TDbInit when missing), the tenant's Sync and university-system settings, and the client of the chosen system.
/// </summary>
public sealed class SyncCampus : IDisposable
{
    public string Connection { get; }
    public TDb Db { get; }
    public EfSyncStore Store { get; }
    public SyncOptions Sync => Db.OptionsGet<SyncOptions>(1);

    public SyncCampus(string connection)
    {
        Connection = connection;
        using (var services = new ServiceCollection().AddDbContext<TDb>(o => o.UseSqlServer(connection)).BuildServiceProvider())
        using (var scope = services.CreateScope())
            TDbInit.Initialize(scope.ServiceProvider);
        Db = new TDb(new DbContextOptionsBuilder<TDb>().UseSqlServer(connection).Options);
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:TDb"] = connection }).Build();
        Store = new EfSyncStore(configuration, NullLogger<ISyncStore>.Instance);
        Store.Load(new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", UserId = 1, UserName = "admin", LoginTemplate = "@velvidor.local" });
    }

    /// <summary>Puts (or replaces) the tenant's settings rows of one group.</summary>
    public void Settings(string group, params (string Key, string Value)[] values)
    {
        foreach (var (key, value) in values)
        {
            var row = Db.CompanySetting.Find(1, group, key);
            if (row == null) Db.CompanySetting.Add(new CompanySetting { CompanyId = 1, GroupKey = group, SettingKey = key, SettingValue = value });
            else row.SettingValue = value;
        }
        Db.SaveChanges();
    }

    /// <summary>The Sync settings and every system's address on the university-systems stand-in (stubs/sis and its sis.json).</summary>
    public void Tenant(string sis, string mongo, int provider)
    {
        Settings("Sync", ("Provider", provider.ToString()), ("LogsConnection", mongo), ("CalendarId", "1"), ("MappingTypeData", "CodeAndName"),
            ("CTypeId", "1"), ("CModeId", "1"), ("CalTypeId", "1"), ("EnableSync", "True"));
        Settings("Zenronia", ("ServiceUrl", sis + "/"));
        Settings("Welnevik", ("ApiUrl", sis), ("UserName", "velvidor"), ("Password", "change-this-sis-password"));
        Settings("Galdarel", ("ApiUrl", sis + "/webServis"));
        Settings("Pritavik", ("ApiUrl", sis + "/EKampusObsEntegrasyonServis"), ("UserName", "velvidor"), ("Password", "change-this-sis-password"), ("DefaultYear", "2025"), ("DefaultTerm", "1"));
        // The seed's faculty, department and unit under the university's keys (sis.json), synced (SyncMode 2), with the
        // active term, and the teacher of its lesson BM101-A. Galdarel's departments carry their faculty's key (its units
        // are asked by it).
        var faculty = Db.Faculty.Single(f => f.FacultyId == 1);
        (faculty.SyncMode, faculty.ImportKey, faculty.FacultyCode) = (2, "10", "10");
        Db.Department.Single(d => d.DepartmentId == 1).ImportKey = provider is 1 or 2 ? "10" : "11";
        var unit = Db.Unit.Single(u => u.UnitId == 1);
        (unit.SyncMode, unit.ImportKey, unit.UnitCode) = (2, "12", "12");
        Db.Calendar.Single(c => c.CalendarId == 1).ActiveTermId = 1;
        Db.Lesson.Single(l => l.LessonId == 1).Teachers = "T1";
        Db.SaveChanges();
    }

    /// <summary>The client of a university system, made as the sync program makes it for Sync/Provider (1 Galdarel, 3 Zenronia, 6 Pritavik, 7 Welnevik).</summary>
    public ISyncClient Client()
    {
        var sync = Sync;
        ISyncClient client = sync.Provider switch
        {
            1 or 2 => new GaldarelClient(Store, sync, Db.OptionsGet<GaldarelOptions>(1), NullLogger.Instance),
            3 => new ZenroniaClient(Store, NullLogger.Instance, sync, Db.OptionsGet<ZenroniaOptions>(1)),
            5 or 6 => new PritavikClient(Store, sync, Db.OptionsGet<PritavikOptions>(1)),
            7 => new WelnevikClient(Store, sync, Db.OptionsGet<WelnevikOptions>(1)),
            _ => throw new NotSupportedException($"Sync/Provider {sync.Provider} has no client")
        };
        client.Load(new SyncStoreOptions { CompanyId = 1, CompanyKey = "velvidor", UserId = 1, UserName = "admin", LoginTemplate = "@velvidor.local" });
        return client;
    }

    public static int Provider(string name) => name.ToLowerInvariant() switch
    {
        "galdarel" => 1, "zenronia" => 3, "pritavik" => 6, "welnevik" => 7,
        _ => throw new ArgumentException("galdarel, zenronia, welnevik or pritavik", nameof(name))
    };

    public void Dispose() => Db.Dispose();
}
