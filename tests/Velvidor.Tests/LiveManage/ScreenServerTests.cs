/*
 * Works the server screens with the signed-in client: the index's today column, create and edit
 * posts checked against LiveDb, and the links that the Api, Files and Commands pages hand out,
 * fetched with a bare HttpClient. LiveCompany is reached without sign-in and opens only when
 * CompanyKey equals what HashFx.getSha1 gives for velvidor_company_1. Any other key redirects to
 * the root.
 */
using System.Net;
using System.Text.RegularExpressions;
using Velvidor.Live.Data.Entity;
using static Velvidor.Tests.LiveManage.ScreenHost;

namespace Velvidor.Tests.LiveManage;

/// <summary>The server screens: Index with today's figures, Create, Edit, Details, Api, ApiMate, Files, Commands, Logs, Reports, LiveCompany.</summary>
[Collection(nameof(ScreenCollection))]
public class ScreenServerTests(ScreenHost host)
{
    [Fact]
    public async Task Servers_are_listed_with_todays_sessions_added_edited_and_reached_through_their_screens()
    {
        host.Session(41, "Bugünkü oturum", 1, DateTime.Now);
        var client = await host.SignInAsync();
        // The regex takes the first today cell after the bbb-1 link. The check is at least 1
        // because other tests on the shared fixture may also add sessions today.
        var today = Regex.Match(await Page(client, "/Server/Index"), ">bbb-1</a>.*?<td class=\"today\">(\\d+)</td>", RegexOptions.Singleline);
        Assert.True(int.Parse(today.Groups[1].Value) >= 1);

        Assert.Contains("Velvidor Kampüs", await Page(client, "/Server/Create"));
        var created = await client.PostAsync("/Server/Create", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["CompanyId"] = "1", ["TenantId"] = "1", ["Name"] = "bbb-yeni", ["Url"] = host.Agent.Url, ["Secret"] = ScreenAgent.Secret,
            ["Version"] = "2.7", ["Order"] = "2", ["Enable"] = "true", ["Tracking"] = "false", ["Shared"] = "true",
        }));
        var id = host.Live(db => db.Server.Single(s => s.Name == "bbb-yeni").ServerId);
        Assert.NotEqual(0, id);
        // A successful create redirects to the new server's Details page, and the id is read back
        // from LiveDb by the server's name.
        Assert.Equal($"/Server/Details/{id}", created.Headers.Location?.OriginalString);
        Assert.Contains(host.Agent.Url, await Page(client, $"/Server/Details/{id}"));
        Assert.Contains("value=\"bbb-yeni\"", await Page(client, $"/Server/Edit/{id}"));
        // Edit posts only ServerId, Name and Order, and the answer redirects to /Server; the next
        // check reads both changed columns back.
        var edited = await client.PostAsync("/Server/Edit", new FormUrlEncodedContent(new Dictionary<string, string> { ["ServerId"] = id.ToString(), ["Name"] = "bbb-2", ["Order"] = "3" }));
        Assert.Equal("/Server", edited.Headers.Location?.OriginalString);
        Assert.Equal(("bbb-2", 3), host.Live(db => db.Server.Where(s => s.ServerId == id).Select(s => ValueTuple.Create(s.Name, s.Order)).Single()));

        using var browser = new HttpClient();
        var meetings = Regex.Match(await Page(client, "/Server/Api/1"), "href=\"([^\"]+/bigbluebutton/api/getMeetings[^\"]+)\"").Groups[1].Value;
        Assert.Contains("<returncode>SUCCESS</returncode>", await browser.GetStringAsync(meetings));
        Assert.Contains(ScreenAgent.Secret, await Page(client, "/Server/ApiMate/1"));
        // With FileKey raw, the Files page embeds the file in an iframe, and the source fetched
        // directly must name bigbluebutton.properties.
        var file = Regex.Match(await Page(client, "/Server/Files/1?FileKey=raw"), "<iframe id=\"File\" src=\"([^\"]+)\"").Groups[1].Value;
        Assert.Contains("bigbluebutton.properties", await browser.GetStringAsync(file));
        var info = Regex.Match(await Page(client, "/Server/Commands/1"), "href=\"([^\"]+/velvidor/server/info)\"").Groups[1].Value;
        Assert.Equal(HttpStatusCode.OK, (await browser.GetAsync(info)).StatusCode);
        Assert.Contains("bbb-1 - Loglar", await Page(client, "/Server/Logs/1"));
        Assert.Contains("/velvidor/metric/today", await Page(client, "/Server/Reports/1"));
    }

    [Fact]
    public async Task Live_company_page_opens_without_sign_in_only_with_the_companys_key()
    {
        var guest = host.Client();
        Assert.Contains("Canlı Yayınlar", await Page(guest, $"/Server/LiveCompany?CompanyId=1&CompanyKey={Velvidor.HashFx.getSha1("velvidor_company_1")}"));
        var wrong = await guest.GetAsync("/Server/LiveCompany?CompanyId=1&CompanyKey=x");
        Assert.Equal(HttpStatusCode.Redirect, wrong.StatusCode);
        Assert.Equal("/", wrong.Headers.Location?.OriginalString);
    }
}
