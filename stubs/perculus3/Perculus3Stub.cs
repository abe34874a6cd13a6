// Stand-in for the Perculus3 virtual classroom server (see README): the calls of 043's Perculus3Client, each /xapi
// call and the upload behind the bearer token; the join page /app/?c=<attendance code> counts joins for the reports.
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

namespace Velvidor.Stubs.Perculus3;

public static class Perculus3Stub
{
    /// <summary>Builds the stand-in for url and account; the caller runs it (await app.StartAsync()).</summary>
    public static WebApplication Build(string url, string userName, string password, string accountId) =>
        Build(["--urls", url, "--UserName", userName, "--Password", password, "--AccountId", accountId]);

    /// <summary>Builds the stand-in from command-line style settings: --urls, --UserName, --Password, --AccountId.</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        string Need(string key) => app.Configuration[key] ?? throw new InvalidOperationException($"{key} is not set (--{key} xyz).");
        var server = new Perculus3Server(Need("UserName"), Need("Password"), Need("AccountId"));

        app.MapPost("/connect/token", server.Token).DisableAntiforgery();
        var api = app.MapGroup("/xapi").AddEndpointFilter(server.RequireToken);
        api.MapPost("/session", server.SessionCreate);
        api.MapGet("/session/{id}", server.SessionGet);
        api.MapDelete("/session/{id}", server.SessionDelete);
        api.MapPost("/session/{id}/attendee", server.AttendeeCreate);
        api.MapPost("/session/{id}/attendees", server.AttendeesCreate);
        api.MapGet("/report/session/{id}", server.Report);
        api.MapGet("/report/session/{id}/attendees", server.ReportAttendees);
        api.MapGet("/report/session/{id}/attendee/{email}", server.ReportAttendee);
        app.MapPost("/upload", server.Upload).AddEndpointFilter(server.RequireToken).DisableAntiforgery();
        app.MapGet("/app", server.Join);
        return app;
    }
}

/// <summary>Body of a session create, as Perculus3Client sends it.</summary>
public record SessionBody(string name, string description, string duration, string lang, string start_date, string status);

/// <summary>An attendee to add, as Perculus3Client sends it (role a = admin, e = teacher, u = user).</summary>
public record AttendeeBody(string sessionId, string name, string surname, string email, string role);

/// <summary>The endpoints and in-memory state of one stand-in server.</summary>
internal sealed class Perculus3Server(string userName, string password, string accountId)
{
    sealed class Session
    {
        public Guid Id;
        public SessionBody Body;
        public readonly List<Attendee> Attendees = [];
        public readonly List<object> Files = [];
    }
    sealed class Attendee
    {
        public string Code, Name, Surname, Email, Role;
        public int Joins;
        public DateTime? FirstJoin, LastJoin;
    }

    const int TokenLifetime = 3600;
    readonly ConcurrentDictionary<string, DateTime> tokens = new();
    readonly Dictionary<Guid, Session> sessions = [];
    readonly object gate = new();

    public async Task<IResult> Token(HttpRequest r)
    {
        var form = await r.ReadFormAsync();
        if (form["grant_type"] != "password")
            return Results.Json(new { error = "unsupported_grant_type" }, statusCode: 400);
        if (form["username"] != userName || form["password"] != password || form["account_id"] != accountId)
            return Results.Json(new { error = "invalid_grant", error_description = "invalid username, password or account" }, statusCode: 400);
        var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        tokens[token] = DateTime.UtcNow.AddSeconds(TokenLifetime);
        return Results.Json(new { access_token = token, expires_in = TokenLifetime, token_type = "Bearer" });
    }

    public ValueTask<object> RequireToken(EndpointFilterInvocationContext ctx, EndpointFilterDelegate next)
    {
        var auth = ctx.HttpContext.Request.Headers.Authorization.ToString();
        var token = auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? auth[7..].Trim() : "";
        if (!tokens.TryGetValue(token, out var expires) || expires < DateTime.UtcNow)
            return ValueTask.FromResult<object>(Results.Json(new { error = "invalid_token" }, statusCode: 401));
        return next(ctx);
    }

    public IResult SessionCreate(SessionBody body)
    {
        if (string.IsNullOrEmpty(body?.name) || !int.TryParse(body.duration, out var minutes) || minutes <= 0
            || !DateTime.TryParse(body.start_date, out _))
            return Results.BadRequest(new { error = "name, a positive duration and start_date are required" });
        var session = new Session { Id = Guid.NewGuid(), Body = body };
        lock (gate) sessions[session.Id] = session;
        return Results.Json(View(session));
    }

    public IResult SessionGet(string id) => Locked(id, s => Results.Json(View(s)));

    public IResult SessionDelete(string id)
    {
        lock (gate)
            return Guid.TryParse(id, out var g) && sessions.Remove(g) ? Results.Ok() : NotFound();
    }

    /// <summary>One attendee: the reply is its attendance code.</summary>
    public IResult AttendeeCreate(string id, AttendeeBody body) => Locked(id, s =>
        Add(s, body, out var attendee) is { } reason ? Results.BadRequest(new { error = reason }) : Results.Json(attendee.Code));

    public IResult AttendeesCreate(string id, List<AttendeeBody> body) => Locked(id, s =>
    {
        var approved = new List<object>();
        var rejected = new List<object>();
        foreach (var item in body ?? [])
        {
            if (Add(s, item, out var attendee) is { } reason) rejected.Add(new { item?.email, reason });
            else approved.Add(new { attendance_code = attendee.Code, attendee.Email });
        }
        return Results.Json(new { approved, rejected });
    });

    public IResult Report(string id) => Locked(id, s => Results.Json(new
    {
        session_id = s.Id.ToString(),
        s.Body.name,
        s.Body.start_date,
        s.Body.duration,
        attendee_count = s.Attendees.Count,
        joined_count = s.Attendees.Count(a => a.Joins > 0),
        join_count = s.Attendees.Sum(a => a.Joins),
        file_count = s.Files.Count,
    }));

    public IResult ReportAttendees(string id) => Locked(id, s => Results.Json(new { session_id = s.Id.ToString(), attendees = s.Attendees.Select(AttendeeView) }));

    public IResult ReportAttendee(string id, string email) => Locked(id, s =>
        s.Attendees.FirstOrDefault(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)) is { } a
            ? Results.Json(AttendeeView(a)) : NotFound());

    /// <summary>The upload: the file parts (uploads[]) and a url-encoded part with session_id, dir_id, name … (no form field names).</summary>
    public async Task<IResult> Upload(HttpRequest r)
    {
        if (!MediaTypeHeaderValue.TryParse(r.ContentType, out var type) || HeaderUtilities.RemoveQuotes(type.Boundary).Value is not { Length: > 0 } boundary)
            return Results.BadRequest(new { error = "multipart/form-data expected" });
        var reader = new MultipartReader(boundary, r.Body);
        var fields = new Dictionary<string, string>();
        var files = new List<(string Name, long Size)>();
        for (var section = await reader.ReadNextSectionAsync(); section != null; section = await reader.ReadNextSectionAsync())
        {
            using var buffer = new MemoryStream();
            // Only each file part's name and byte count are kept and its content is dropped,
            // whereas the real server stores the uploaded file.
            await section.Body.CopyToAsync(buffer);
            if (ContentDispositionHeaderValue.TryParse(section.ContentDisposition, out var cd) && cd.IsFileDisposition())
                files.Add((HeaderUtilities.RemoveQuotes(cd.FileName).Value, buffer.Length));
            else if (section.ContentType?.StartsWith("application/x-www-form-urlencoded") == true)
                foreach (var (k, v) in QueryHelpers.ParseQuery(System.Text.Encoding.UTF8.GetString(buffer.ToArray())))
                    fields[k] = v.ToString();
        }
        if (files.Count == 0) return Results.BadRequest(new { error = "no file" });
        return Locked(fields.GetValueOrDefault("session_id"), s =>
        {
            var fileId = Guid.NewGuid().ToString();
            foreach (var (name, size) in files)
                s.Files.Add(new { id = fileId, name = fields.GetValueOrDefault("name") ?? name, file = name, size, dir_id = fields.GetValueOrDefault("dir_id") });
            return Results.Json(fileId);
        });
    }

    /// <summary>The classroom page an attendee's link opens; each visit counts as a join.</summary>
    public IResult Join(string c)
    {
        lock (gate)
        {
            var found = sessions.Values.SelectMany(s => s.Attendees.Select(a => (s, a)))
                .FirstOrDefault(p => string.Equals(p.a.Code, c, StringComparison.OrdinalIgnoreCase));
            if (found.a == null) return NotFound();
            found.a.Joins++;
            found.a.LastJoin = DateTime.UtcNow;
            found.a.FirstJoin ??= found.a.LastJoin;
            var text = $"Perculus3 stand-in: {found.a.Name} {found.a.Surname} ({found.a.Role}) joined {found.s.Body.name}.";
            // Returns a one-line HTML page naming the attendee and the session instead of the real
            // classroom; only the join count and join times change.
            return Results.Content($"<!DOCTYPE html><html><body><p>{WebUtility.HtmlEncode(text)}</p></body></html>", "text/html; charset=utf-8");
        }
    }

    /// <summary>Adds the attendee (one code per e-mail in a session); a reason when it is refused.</summary>
    static string Add(Session s, AttendeeBody body, out Attendee attendee)
    {
        attendee = null;
        if (string.IsNullOrEmpty(body?.email)) return "email is required";
        if (body.role is not ("a" or "e" or "u")) return "role must be a, e or u";
        attendee = s.Attendees.FirstOrDefault(a => string.Equals(a.Email, body.email, StringComparison.OrdinalIgnoreCase));
        if (attendee == null)
        {
            attendee = new Attendee { Code = Convert.ToHexString(RandomNumberGenerator.GetBytes(5)), Email = body.email };
            s.Attendees.Add(attendee);
        }
        (attendee.Name, attendee.Surname, attendee.Role) = (body.name, body.surname, body.role);
        return null;
    }

    IResult Locked(string id, Func<Session, IResult> action)
    {
        lock (gate)
            return Guid.TryParse(id, out var g) && sessions.TryGetValue(g, out var s) ? action(s) : NotFound();
    }

    static IResult NotFound() => Results.Json(new { error = "not found" }, statusCode: 404);

    static object View(Session s) => new
    {
        session_id = s.Id.ToString(),
        s.Body.name,
        s.Body.description,
        s.Body.duration,
        s.Body.lang,
        s.Body.start_date,
        s.Body.status,
        attendee_count = s.Attendees.Count,
    };

    static object AttendeeView(Attendee a) => new
    {
        attendance_code = a.Code,
        name = a.Name,
        surname = a.Surname,
        email = a.Email,
        role = a.Role,
        joins = a.Joins,
        first_join = a.FirstJoin,
        last_join = a.LastJoin,
    };
}
