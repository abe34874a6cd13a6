// Stand-in for the university information systems that the campus sync clients (042, 062, 068, 076) call (see README).
// Data file: { "<system>": { "<list>": [rows as the system returns them], "Accounts": [{UserName, Password}] } }.
using System.Collections.Concurrent;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Velvidor.Stubs.Sis;

public sealed class SisStub : IAsyncDisposable
{
    const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
    const string ServiceNs = "http://obs.ws.mergentechkampus.mergentech.com.tr/";

    readonly WebApplication app;
    readonly JsonObject data;
    readonly ConcurrentDictionary<string, DateTime> tokens = new();

    public int Port { get; }
    public string Url => $"http://127.0.0.1:{Port}";

    SisStub(JsonObject data, int port)
    {
        this.data = data;
        var builder = WebApplication.CreateSlimBuilder();
        // Only the data file and the port given here: no settings file of the folder it runs in.
        builder.Configuration.Sources.Clear();
        builder.Logging.ClearProviders();
        builder.WebHost.UseKestrel(o => o.Listen(System.Net.IPAddress.Loopback, port));
        app = builder.Build();
        app.Run(Handle);
        app.Start();
        Port = new Uri(app.Urls.First()).Port;
    }

    /// <summary>Starts the stand-in on 127.0.0.1 (port 0 picks a free one) with the rows of the given data file.</summary>
    public static SisStub Start(string dataFile, int port = 0) => new((JsonObject)JsonNode.Parse(File.ReadAllText(dataFile)), port);

    /// <summary>Completes when the process is asked to stop (Ctrl+C, SIGTERM).</summary>
    public Task WaitForShutdownAsync() => app.WaitForShutdownAsync();

    public ValueTask DisposeAsync() => app.DisposeAsync();

    Task Handle(HttpContext context)
    {
        var path = context.Request.Path.Value ?? "";
        if (path.Contains("/Zenronia/", StringComparison.OrdinalIgnoreCase)) return Zenronia(context, path[(path.LastIndexOf('/') + 1)..]);
        if (path.EndsWith("/WebApi.Authorize/token", StringComparison.OrdinalIgnoreCase)) return Token(context);
        if (path.Contains("/Talvira/", StringComparison.OrdinalIgnoreCase)) return Welnevik(context, path[(path.IndexOf("/Talvira/", StringComparison.OrdinalIgnoreCase) + 9)..]);
        if (path.EndsWith(".php", StringComparison.OrdinalIgnoreCase)) return Galdarel(context, path[(path.LastIndexOf('/') + 1)..^4]);
        if (HttpMethods.IsPost(context.Request.Method)) return Pritavik(context);
        context.Response.StatusCode = 404;
        return Task.CompletedTask;
    }

    JsonArray Rows(string system, string list) => data[system]?[list] as JsonArray ?? new JsonArray();

    static string Text(JsonNode node) => node is JsonValue v ? v.ToString() : node?.ToJsonString();

    /// <summary>Rows whose fields equal every given (field, value) pair; an empty value or a field the row lacks filters nothing.</summary>
    static List<JsonNode> Where(JsonArray rows, params (string Field, string Value)[] filters) =>
        rows.Where(r => filters.All(f => string.IsNullOrEmpty(f.Value) || r is not JsonObject o || !o.TryGetPropertyValue(f.Field, out var v) || Text(v) == f.Value)).ToList();

    static Task Json(HttpContext context, JsonNode body, int status = 200)
    {
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json; charset=utf-8";
        return context.Response.WriteAsync(body.ToJsonString());
    }

    static JsonArray Copy(IEnumerable<JsonNode> rows) => new(rows.Select(r => r.DeepClone()).ToArray());

    // Zenronia: anonymous GETs, list calls filtered by their query keys.
    Task Zenronia(HttpContext context, string call)
    {
        var q = context.Request.Query;
        var rows = call.ToLowerInvariant() switch
        {
            "birimler" or "facultylist" => Where(Rows("Zenronia", call)),
            "departmentlist" => Where(Rows("Zenronia", call), ("FacultyKey", q["FacultyKey"])),
            "unitlist" => Where(Rows("Zenronia", call), ("FacultyKey", q["FacultyKey"]), ("DepartmentKey", q["DepartmentKey"])),
            "lessonlist" or "teacherlist" => Where(Rows("Zenronia", call), ("Year", q["Year"]), ("Term", q["Term"]), ("FacultKey", q["FacultyKey"]),
                ("FacultyKey", q["FacultyKey"]), ("DepartmentKey", q["DepartmentKey"]), ("UnitKey", q["UnitKey"])),
            "teacherlist2" => Where(Rows("Zenronia", "TeacherList"), ("LessonKey", q["GroupKey"])),
            "studentlist" => Where(Rows("Zenronia", call), ("LessonKey", q["GroupKey"])),
            _ => null
        };
        if (rows == null) { context.Response.StatusCode = 404; return Task.CompletedTask; }
        return Json(context, Copy(rows));
    }

    // Welnevik: OAuth2 password grant against the data file's accounts; every list wrapped with HttpStatusCodeMessage.
    async Task Token(HttpContext context)
    {
        var form = await context.Request.ReadFormAsync();
        var known = Rows("Welnevik", "Accounts").Any(a => Text(a["UserName"]) == form["username"] && Text(a["Password"]) == form["password"]);
        if (form["grant_type"] != "password" || !known)
        {
            await Json(context, new JsonObject { ["error"] = "invalid_grant" }, 400);
            return;
        }
        var token = Guid.NewGuid().ToString("N");
        tokens[token] = DateTime.UtcNow.AddHours(1);
        await Json(context, new JsonObject { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 3600 });
    }

    Task Welnevik(HttpContext context, string call)
    {
        var auth = context.Request.Headers.Authorization.ToString();
        if (!auth.StartsWith("Bearer ") || !tokens.TryGetValue(auth[7..], out var until) || until < DateTime.UtcNow)
        {
            context.Response.StatusCode = 401;
            return Task.CompletedTask;
        }
        var parts = call.Trim('/').Split('/');
        var (list, rows) = parts[0].ToLowerInvariant() switch
        {
            "fakulte" => ("TalviraFakulte", Where(Rows("Welnevik", "TalviraFakulte"))),
            "bolum" => ("TalviraBolum", Where(Rows("Welnevik", "TalviraBolum"), ("FacultyCode", parts.ElementAtOrDefault(1)))),
            "ogretimyiliders" => ("OgretimYiliDersBilgileri", Where(Rows("Welnevik", "OgretimYiliDersBilgileri"), ("FacultyCode", parts.ElementAtOrDefault(1)), ("DepartmentCode", parts.ElementAtOrDefault(2)))),
            "ogretimuyesi" => ("OgretimUyesiBilgileri", Where(Rows("Welnevik", "OgretimUyesiBilgileri"))),
            "dersekayitliogrenciler" => ("DerseKayitliOgrenciBilgileri", Where(Rows("Welnevik", "DerseKayitliOgrenciBilgileri"), ("CourseId", parts.ElementAtOrDefault(1)))),
            _ => (null, null)
        };
        if (list == null) { context.Response.StatusCode = 404; return Task.CompletedTask; }
        return Json(context, new JsonObject { [list] = Copy(rows), ["HttpStatusCodeMessage"] = new JsonObject { ["Code"] = "200", ["Message"] = "OK" } });
    }

    // Galdarel: faculty and program lists as HTML "KEY#NAME<br>" rows, lessons and students as JSON arrays of strings.
    Task Galdarel(HttpContext context, string page)
    {
        var q = context.Request.Query;
        switch (page.ToLowerInvariant())
        {
            case "webservisfakultelistesi":
                return Html(context, Where(Rows("Galdarel", "Fakulte")));
            case "webservisbolumlistesi":
                return Html(context, Where(Rows("Galdarel", "Bolum"), ("FAK_KOD", q["fakulteKodu"])));
            case "webservisderslistesi":
                return JsonOrNone(context, Where(Rows("Galdarel", "Ders"), ("YIL", q["yil"]), ("DONEM", q["donem"]), ("PROG_ID", q["progid"])), "Ders Yok");
            case "webservisdersogrencilistesi":
                return JsonOrNone(context, Where(Rows("Galdarel", "Ogrenci"), ("DERS_KOD", q["dersKodu"]), ("DERS_HAR_ID", q["dersHarID"])), "Ders Yok");
            default:
                context.Response.StatusCode = 404;
                return Task.CompletedTask;
        }
    }

    static Task Html(HttpContext context, List<JsonNode> rows)
    {
        context.Response.ContentType = "text/html; charset=utf-8";
        var body = string.Concat(rows.Select(r => $"{Text(r["KEY"])}#{Text(r["NAME"])}<br>\n"));
        return context.Response.WriteAsync($"<html><head><title>webServis</title></head>\n{body}</html>");
    }

    static Task JsonOrNone(HttpContext context, List<JsonNode> rows, string none)
    {
        if (rows.Count == 0)
        {
            context.Response.ContentType = "text/html; charset=utf-8";
            return context.Response.WriteAsync(none);
        }
        return Json(context, Copy(rows));
    }

    // Pritavik: SOAP 1.1; the operation is the body's first element, its obsDataIstek gives year, term type and group.
    async Task Pritavik(HttpContext context)
    {
        XDocument request;
        try { request = await XDocument.LoadAsync(context.Request.Body, LoadOptions.None, context.RequestAborted); }
        catch (System.Xml.XmlException) { context.Response.StatusCode = 400; return; }
        var operation = request.Root?.Element(XName.Get("Body", SoapNs))?.Elements().FirstOrDefault();
        if (operation == null) { context.Response.StatusCode = 400; return; }
        string Arg(string name) => operation.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
        var (yil, donem, grup) = (Arg("yil"), Arg("donemTur"), Arg("grupId"));
        var accounts = Rows("Pritavik", "Accounts");
        var signedIn = accounts.Count == 0 || accounts.Any(a => Text(a["UserName"]) == (Arg("kullaniciKodu") ?? "") && Text(a["Password"]) == (Arg("kullaniciSifresi") ?? ""));

        var name = operation.Name.LocalName;
        List<XElement> children = name switch
        {
            "fakulteListele" => Elements("fakulteData", Where(Rows("Pritavik", "fakulteData"))),
            "bolumListele" => Elements("bolumData", Where(Rows("Pritavik", "bolumData"))),
            "programListele" => Elements("programData", Where(Rows("Pritavik", "programData"))),
            "dersListele" => Answer("dersDataCevap", "dersDataList", signedIn, Where(Rows("Pritavik", "dersData"), ("yil", yil), ("donemTur", donem), ("grupId", grup))),
            "egitmenListele" => Answer("egitmenDataCevap", "egitmenDataList", signedIn, Where(Rows("Pritavik", "egitmenData"), ("grupId", grup))),
            "ogrenciListele" => Answer("ogrenciDataCevap", "ogrenciDataList", signedIn, Where(Rows("Pritavik", "ogrenciData"), ("yil", yil), ("donemTur", donem), ("grupId", grup))),
            "dersEgitmenOgrenciListele" => Answer("dersEgitmenOgrenciDataCevap", "dersEgitmenOgrenciDataList", signedIn, Where(Rows("Pritavik", "ogrenciData"), ("grupId", grup))),
            _ => null
        };
        if (children == null) { context.Response.StatusCode = 500; return; }

        var envelope = new XElement(XName.Get("Envelope", SoapNs), new XAttribute(XNamespace.Xmlns + "soap", SoapNs),
            new XElement(XName.Get("Body", SoapNs),
                new XElement(XName.Get(name + "Response", ServiceNs), new XAttribute(XNamespace.Xmlns + "ns2", ServiceNs), children)));
        context.Response.ContentType = "text/xml; charset=utf-8";
        await context.Response.WriteAsync(new XDocument(new XDeclaration("1.0", "utf-8", null), envelope).ToString(SaveOptions.DisableFormatting), Encoding.UTF8);
    }

    // Children of the response wrapper are unqualified, as the client's message contracts read them.
    static List<XElement> Elements(string name, IEnumerable<JsonNode> rows) =>
        rows.Select(r => new XElement(name, ((JsonObject)r).Where(p => p.Value != null).Select(p => new XElement(p.Key, Text(p.Value))))).ToList();

    static List<XElement> Answer(string name, string list, bool signedIn, List<JsonNode> rows) =>
        new() { new XElement(name, new XElement("basarili", signedIn ? "true" : "false"), signedIn ? Elements(list, rows) : null) };
}
