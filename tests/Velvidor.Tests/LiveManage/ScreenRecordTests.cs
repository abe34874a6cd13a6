/*
 * Follows one recording end to end. The Ready callback, reached without sign-in, moves session 31
 * from status 4 to 8. Details then shows the logged Record.Ready row, and Play and Preview embed
 * the agent's playback address for int-31. The links on the Api and Commands pages are fetched
 * with a bare HttpClient to show that they answer on their own.
 */
using System.Net;
using System.Text.RegularExpressions;
using static Velvidor.Tests.LiveManage.ScreenHost;

namespace Velvidor.Tests.LiveManage;

/// <summary>The recording screens: BBB's Ready callback, Details with the session's log, Play, Preview, Api, ApiMate and Commands.</summary>
[Collection(nameof(ScreenCollection))]
public class ScreenRecordTests(ScreenHost host)
{
    [Fact]
    public async Task A_recording_called_ready_by_BBB_is_published_and_shown_played_and_reached_through_its_calls()
    {
        var session = host.Session(31, "Kayıt Oturumu", 4, DateTime.Now.AddHours(-2));
        Assert.Equal(HttpStatusCode.OK, (await host.Client().GetAsync($"/Record/Ready?SessionKey={session.SessionKey}&MeetingId=0")).StatusCode);
        Assert.Equal(8, host.Live(db => db.Session.Single(s => s.SessionId == 31).Status));

        var client = await host.SignInAsync();
        var details = await Page(client, "/Record/Details/31");
        Assert.Contains("<td>Record.Ready</td><td>Yayınlandı</td><td>int-31</td>", details);
        Assert.Contains("0 moderatör", details);
        var player = $"src=\"{host.Agent.Url}/playback/presentation/2.3/int-31\"";
        Assert.Contains(player, await Page(host.Client(), "/Record/Play/31"));
        Assert.Contains(player, await Page(client, "/Record/Preview/31"));

        // The link is taken from the page's href and called with a fresh HttpClient, which carries
        // no sign-in cookie.
        var recording = Regex.Match(await Page(client, "/Record/Api/31"), "href=\"([^\"]+getRecordings\\?recordID=int-31[^\"]+)\"").Groups[1].Value;
        using var browser = new HttpClient();
        Assert.Contains("<returncode>SUCCESS</returncode>", await browser.GetStringAsync(recording));
        var details2 = Regex.Match(await Page(client, "/Record/Commands/31"), "href=\"([^\"]+/velvidor/recording/details\\?RecordId=int-31)\"").Groups[1].Value;
        Assert.Equal(HttpStatusCode.OK, (await browser.GetAsync(details2)).StatusCode);
        Assert.Contains(ScreenAgent.Secret, await Page(client, "/Record/ApiMate/31"));
    }
}
