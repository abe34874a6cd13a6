/*
 * Checks the screens of the LiveManage program through the shared LiveManageHost: the files
 * folder, the 404 and exception pages, the claims page and the search history in the header.
 * Sign-in goes through host.SignInAsync, while host.Client() gives a client that is not signed in,
 * which the error-page tests use. Page text is HTML-decoded before matching.
 */
using System.Net;

namespace Velvidor.Tests.LiveManage;

/// <summary>P3's frame: the screens of HomeControllerBase, through the program's own start (the dashboard is LiveHubTests').</summary>
[Collection(nameof(LiveManageCollection))]
public class HomeScreenTests(LiveManageHost host)
{
    [Fact]
    public async Task The_files_folder_is_made_at_start_and_served_under_Files()
    {
        // The host points App:FilesPath at this folder, and the program's start has to create it.
        var folder = Path.Combine(host.Folder, "files");
        Assert.True(Directory.Exists(folder));
        // Written after start, yet served at once from /Files.
        File.WriteAllText(Path.Combine(folder, "note.txt"), "kayıt");
        var file = await host.Client().GetAsync("/Files/note.txt");
        Assert.Equal(HttpStatusCode.OK, file.StatusCode);
        Assert.Equal("kayıt", await file.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Unknown_path_gives_the_404_page_once_and_the_error_page_needs_no_sign_in()
    {
        // A signed-in client is redirected to /error/404 rather than given a 404 status.
        var missing = await (await host.SignInAsync()).GetAsync("/Nothing/Here");
        Assert.Equal(HttpStatusCode.Redirect, missing.StatusCode);
        Assert.Equal("/error/404", missing.Headers.Location?.OriginalString);
        // A client without sign-in follows the redirect and still gets the page, which shows the
        // error route needs no sign-in.
        var page = await host.Client().GetAsync(missing.Headers.Location);
        Assert.Equal(HttpStatusCode.OK, page.StatusCode);
        Assert.Contains("404 - Sayfa bulunamadı", await Html(page));
    }

    [Fact]
    public async Task An_exception_gives_the_error_page()
    {
        var page = await host.Client().GetAsync("/Home/ThrowException");
        Assert.Equal(HttpStatusCode.InternalServerError, page.StatusCode);
        var html = await Html(page);
        Assert.Contains("Bir hata oluştu", html);
        Assert.Contains("İstek:", html);
    }

    [Fact]
    public async Task ClaimsUI_lists_the_signed_in_users_claims()
    {
        // Signed in as teacher, whose claims here are sub 2 and role Teacher.
        var page = await (await host.SignInAsync("teacher")).GetAsync("/Home/ClaimsUI");
        Assert.Equal(HttpStatusCode.OK, page.StatusCode);
        var html = await Html(page);
        Assert.Contains("<td>sub</td><td>2</td>", html);
        Assert.Contains("<td>role</td><td>Teacher</td>", html);
    }

    [Fact]
    public async Task A_search_through_Home_Search_is_listed_in_the_header_of_the_information_page()
    {
        var client = await host.SignInAsync();
        // A fresh text per run keeps this search apart from any other in the shared host.
        var text = "ara-" + Guid.NewGuid().ToString("N")[..8];
        var search = await client.GetAsync($"/Home/Search?SearchType=Course&Search={text}");
        Assert.Equal(HttpStatusCode.Redirect, search.StatusCode);
        var html = await Html(await client.GetAsync("/Home/About"));
        Assert.Contains("id=\"about\"", html);
        Assert.Contains("<ol class=\"breadcrumb\">", html);
        Assert.Contains("Sistem Yöneticisi", html);
        // Only the nav section is searched, so the text must come from the header's search list
        // with the book icon, not from elsewhere on the page.
        var nav = html[html.IndexOf("<nav")..html.IndexOf("</nav>")];
        Assert.Contains($"<i class=\"fa fa-book\"></i> {text}</a>", nav);
    }

    /// <summary>The page's text with its character references decoded (Razor encodes the non-ASCII letters).</summary>
    private static async Task<string> Html(HttpResponseMessage page) => WebUtility.HtmlDecode(await page.Content.ReadAsStringAsync());
}
