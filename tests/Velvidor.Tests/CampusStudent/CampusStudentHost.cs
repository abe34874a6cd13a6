using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Velvidor.Data;
using Velvidor.Tests.SignIn;

namespace Velvidor.Tests.CampusStudent;

/// <summary>P4 (055) through its Startup as in Production, on its appsettings.json with a temporary folder's paths and stubs/oidc.</summary>
public sealed class CampusStudentHost : WebApplicationFactory<global::Velvidor.Campus.Student.Startup>
{
    /// <summary>
    /// Each host gets its own temporary folder, so the database file, files and keys start empty on
    /// every run.
    /// </summary>
    public string Root { get; } = Directory.CreateTempSubdirectory("velvidor-p4-").FullName;
    public string FilesPath => Path.Combine(Root, "files");
    public OidcStandIn Oidc { get; } = OidcStandIn.StartAsync().GetAwaiter().GetResult();

    public CampusStudentHost()
    {
        Directory.CreateDirectory(FilesPath);
        // Starts from the app's own settings file in the repository, so only the keys set below
        // differ from it.
        var settings = JsonNode.Parse(File.ReadAllText(Sync.SyncHost.Repo("src/Velvidor.Campus.Student/appsettings.json")));
        settings["ConnectionStrings"]["TDb"] = "Data Source=" + Path.Combine(Root, "tdb.db");
        settings["App"]["Authority"] = Oidc.Authority;
        settings["App"]["FilesPath"] = FilesPath;
        settings["App"]["DataProtectionPath"] = Path.Combine(Root, "keys");
        // Written into Root, which ConfigureWebHost makes the content root, so the app loads this
        // copy.
        File.WriteAllText(Path.Combine(Root, "appsettings.json"), settings.ToJsonString());
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseEnvironment("Production").UseContentRoot(Root);
        // ConfigureTestServices runs after the app's own service registrations, so Oidc.Apply can
        // replace them.
        builder.ConfigureTestServices(Oidc.Apply);
    }

    /// <summary>The app's start makes and seeds TDb; the rows users' work makes are put after it.</summary>
    protected override TestServer CreateServer(IWebHostBuilder builder)
    {
        // base.CreateServer runs the app's start, which makes and seeds TDb; AddRows must come
        // after it.
        var server = base.CreateServer(builder);
        using (var scope = server.Services.CreateScope()) Campus.CampusDb.AddRows(scope.ServiceProvider.GetRequiredService<TDb>());
        return server;
    }

    public HttpClient Anonymous() => OidcStandIn.AppClient(Server.CreateHandler());

    /// <summary>student1 is TDb user 3, student2 user 4.</summary>
    public async Task<HttpClient> SignInAsync(string user = "student1")
    {
        var client = Anonymous();
        // The user name is also passed as the password.
        var callback = await Oidc.SignInAsync(client, user, user);
        // Anything but a redirect from the callback means the sign-in failed, so this throws
        // instead of handing back a client that is still anonymous.
        if (callback.StatusCode != System.Net.HttpStatusCode.Redirect)
            throw new InvalidOperationException($"Sign-in of {user} ended with {(int)callback.StatusCode}.");
        return client;
    }

    /// <summary>
    /// Runs work on a TDb from a fresh scope and saves afterwards. Changes to tracked rows inside
    /// work are therefore stored even when work only returns a value. Each call also starts with no
    /// entities left over from earlier calls.
    /// </summary>
    public T Db<T>(Func<TDb, T> work)
    {
        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<TDb>();
        var result = work(db);
        db.SaveChanges();
        return result;
    }

    public override async ValueTask DisposeAsync()
    {
        await base.DisposeAsync();
        await Oidc.DisposeAsync();
        // An IOException from the delete is swallowed, so a file still held open leaves the folder
        // behind rather than failing disposal.
        try { Directory.Delete(Root, true); } catch (IOException) { }
    }
}

/// <summary>
/// xUnit gives every class in this collection the same CampusStudentHost and runs those classes one
/// at a time.
/// </summary>
[CollectionDefinition(nameof(CampusStudentCollection))]
public class CampusStudentCollection : ICollectionFixture<CampusStudentHost>;

public static class CampusStudentClientExtensions
{
    /// <summary>HTML entities decoded (the views encode non-ASCII letters).</summary>
    public static async Task<string> PageAsync(this HttpClient client, string path)
        => System.Net.WebUtility.HtmlDecode(await client.GetStringAsync(path));

    /// <summary>Posts the given fields with the hidden ones of the page at formPath (the antiforgery token among them).</summary>
    public static async Task<HttpResponseMessage> PostFormAsync(this HttpClient client, string formPath, string action, Dictionary<string, string> fields)
    {
        var page = await client.GetStringAsync(formPath);
        // Every hidden input on the form page is found with a pattern that needs type="hidden"
        // inside the tag. Its name and HTML-decoded value are added with TryAdd, so fields the
        // caller set win, and the caller's dictionary is changed.
        foreach (var input in Regex.Matches(page, "<input [^>]*type=\"hidden\"[^>]*>").Select(m => m.Value))
        {
            var name = Regex.Match(input, "name=\"([^\"]+)\"").Groups[1].Value;
            fields.TryAdd(name, System.Net.WebUtility.HtmlDecode(Regex.Match(input, "value=\"([^\"]*)\"").Groups[1].Value));
        }
        // The hidden fields come from formPath, but the post goes to action, which can be a
        // different URL.
        return await client.PostAsync(action, new FormUrlEncodedContent(fields));
    }
}
