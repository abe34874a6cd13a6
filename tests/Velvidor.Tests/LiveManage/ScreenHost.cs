/*
 * Extends the live-manage test host with a stub agent and the base rows the screen tests list: a
 * company, a tenant, two departments, two units, three courses and a server pointed at Agent's URL
 * and secret. Change runs an action on LiveDb in a new scope and saves it; Session adds a session
 * of course 1 on server 1 through Change. The static Table and Page helpers post a list form or
 * fetch a page, require status 200 and return the parsed JSON or decoded markup, and Names reads
 * one member from each row. ScreenCollection makes the tests in its collection share one
 * ScreenHost, so rows persist between them.
 */
using System.Net;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;

namespace Velvidor.Tests.LiveManage;

/// <summary>
/// P3 in its test host (LiveManageHost) with one BBB server (ScreenAgent: stubs/bbb and P2 as its agent) and the
/// campus rows that SyncAll brings over from TDb: the seed's company with two faculties, their units and courses.
/// </summary>
public sealed class ScreenHost : LiveManageHost
{
    /// <summary>
    /// Agent is created with the host, so its Url is available when InitializeAsync writes the
    /// server row.
    /// </summary>
    public ScreenAgent Agent { get; } = new();

    public override async Task InitializeAsync()
    {
        // The base host must be set up first, because Change opens its scope through Scope().
        await base.InitializeAsync();
        Change(db =>
        {
            db.Company.Add(new Company { CompanyId = 1, CompanyName = "Velvidor Kampüs", OrderIndex = 1, Enable = true });
            db.Tenant.Add(new Tenant { TenantId = 1, CompanyId = 1, Name = "Velvidor Kampüs", Order = 1 });
            db.Department.AddRange(new Department { DepartmentId = 1, CompanyId = 1, DepartmentName = "Mühendislik", Enable = true },
                new Department { DepartmentId = 2, CompanyId = 1, DepartmentName = "Fen Edebiyat", Enable = true });
            db.Unit.AddRange(new Unit { UnitId = 1, CompanyId = 1, DepartmentId = 1, UnitName = "Bilgisayar", Enable = true },
                new Unit { UnitId = 2, CompanyId = 1, DepartmentId = 2, UnitName = "Matematik", Enable = true });
            db.Course.AddRange(new Course { CourseId = 1, CompanyId = 1, DepartmentId = 1, UnitId = 1, CourseName = "Veri Yapıları", Enable = true },
                new Course { CourseId = 2, CompanyId = 1, DepartmentId = 1, UnitId = 1, CourseName = "Algoritmalar", Enable = true },
                new Course { CourseId = 3, CompanyId = 1, DepartmentId = 2, UnitId = 2, CourseName = "Analiz", Enable = true });
            // The server row stores the agent's Url and Secret.
            db.Server.Add(new Server { ServerId = 1, CompanyId = 1, TenantId = 1, Name = "bbb-1", Url = Agent.Url, Secret = ScreenAgent.Secret, Version = "2.7",
                Enable = true, Tracking = true, Shared = true, Order = 1 });
        });
    }

    public void Change(Action<LiveDb> change)
    {
        using var scope = Scope();
        var db = scope.ServiceProvider.GetRequiredService<LiveDb>();
        change(db);
        db.SaveChanges();
    }

    /// <summary>A session of course 1 on server 1.</summary>
    public Session Session(int id, string name, int status, DateTime? start = null, int duration = 60)
    {
        // By default the session started ten minutes ago and runs for 60 minutes. ImportKey is
        // "int-" followed by the id.
        var session = new Session { SessionId = id, CompanyId = 1, DepartmentId = 1, UnitId = 1, CourseId = 1, ServerId = 1, SessionName = name,
            SessionKey = Guid.NewGuid(), ImportKey = "int-" + id, StartDate = start ?? DateTime.Now.AddMinutes(-10), Duration = duration, Status = status };
        Change(db => db.Session.Add(session));
        return session;
    }

    /// <summary>A page of a list as the TTable script posts it; the rows and counts of the answer.</summary>
    public static async Task<JsonNode> Table(HttpClient client, string url, params (string Key, string Value)[] form)
    {
        // The pairs are sent as a urlencoded form. Any status other than 200 fails the test before
        // the body is parsed.
        var response = await client.PostAsync(url, new FormUrlEncodedContent(form.Select(f => KeyValuePair.Create(f.Key, f.Value))));
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonNode.Parse(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// A row without the member gives null through ?. instead of throwing.
    /// </summary>
    public static string[] Names(JsonNode table, string member) => table["Data"].AsArray().Select(r => r[member]?.ToString()).ToArray();

    /// <summary>The page's markup with its character references decoded.</summary>
    public static async Task<string> Page(HttpClient client, string url)
    {
        var response = await client.GetAsync(url);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // Decoding lets assertions use plain text: quotes in url = "…" and Turkish letters match
        // even when the markup encodes them as character references.
        return WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
    }

    public override async Task DisposeAsync()
    {
        // The base host is disposed before the agent it calls.
        await base.DisposeAsync();
        Agent.Dispose();
    }
}

/// <summary>
/// Binds the collection name to a single shared ScreenHost.
/// </summary>
[CollectionDefinition(nameof(ScreenCollection))]
public class ScreenCollection : ICollectionFixture<ScreenHost>;
