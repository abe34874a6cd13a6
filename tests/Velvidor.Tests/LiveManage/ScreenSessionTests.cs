/*
 * Runs a session through its whole life on the agent's BBB stub. The key generated by the Add
 * screen is posted to create the meeting. The LiveDb row and the meteor records are inserted by
 * hand, and the screens and LiveService read them back. Join and Invitation must each redirect to
 * a join address that BBB accepts, and End must remove the meeting from BBB. The Ended callback
 * moves the session to status 4 and logs BBB's internal id. The second test recomputes the join
 * checksum itself.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.DependencyInjection;
using MongoDB.Bson;
using Velvidor.Live.Manage.Workers;
using Velvidor.Bbb.ApiClient;
using static Velvidor.Tests.LiveManage.ScreenHost;

namespace Velvidor.Tests.LiveManage;

/// <summary>The session screens: Add on BBB, the list, Details through the agent, Api, Join, Invitation, End and BBB's Ended callback.</summary>
[Collection(nameof(ScreenCollection))]
public class ScreenSessionTests(ScreenHost host)
{
    /// <summary>
    /// Redirects are not followed, so Joined sees BBB's redirect to its client instead of the
    /// client page.
    /// </summary>
    private readonly HttpClient browser = new(new HttpClientHandler { AllowAutoRedirect = false });

    [Fact]
    public async Task An_added_session_runs_on_BBB_is_listed_shows_its_attendees_is_joined_and_ended_and_its_end_is_called_back()
    {
        var client = await host.SignInAsync();
        // The Add form already carries a SessionKey. The same key is posted back and later serves
        // as the BBB meeting id for MeetingInfo, Join and End.
        var key = Regex.Match(await Page(client, "/Session/Add?ServerId=1"), "name=\"SessionKey\" value=\"([^\"]+)\"").Groups[1].Value;
        var added = await client.PostAsync("/Session/Add", new FormUrlEncodedContent(new Dictionary<string, string>
            { ["ServerId"] = "1", ["ServerName"] = "bbb-1", ["SessionKey"] = key, ["Name"] = "Deneme Oturumu" }));
        Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
        Assert.Equal("/Session?ServerId=1", added.Headers.Location?.OriginalString);
        // ApiClient uses the agent's address and secret, so it sees the meetings the app created
        // through the agent.
        var bbb = new ApiClient(host.Agent.Url, ScreenAgent.Secret);
        var created = await bbb.MeetingInfo(key);
        Assert.True(created.Success);

        // The session comes into LiveDb through SyncAll, as every class's: keyed by the BBB meeting's MId, with its key and BBB's internal id.
        var (id, meetingId) = (21, created.Data.MeetingId);
        host.Change(db => db.Session.Add(new Velvidor.Live.Data.Entity.Session { SessionId = id, CompanyId = 1, DepartmentId = 1, UnitId = 1, CourseId = 1, ServerId = 1,
            SessionName = "Deneme Oturumu", SessionKey = Guid.Parse(key), ImportKey = meetingId, StartDate = DateTime.Now, Duration = 60, Status = 1 }));

        // BBB keeps the running meeting and its users in its meteor database, where the agent reads them.
        host.Agent.Legacy.Meteor.GetCollection<BsonDocument>("meetings").InsertOne(new { _id = "add-" + id, meetingId, meetingEnded = false,
            meetingProp = new { name = "Deneme Oturumu", extId = key, intId = meetingId, isBreakout = false } }.ToBsonDocument());
        host.Agent.Legacy.Meteor.GetCollection<BsonDocument>("users").InsertOne(new { _id = "add-u-" + id, meetingId, userId = "w-ayse", name = "Ayşe Hoca",
            role = "MODERATOR", connectionStatus = "online", clientType = "HTML5", presenter = true }.ToBsonDocument());
        Assert.Contains("<td>Ayşe Hoca</td><td>MODERATOR</td>", await Page(client, $"/Session/Details/{id}"));
        // The live worker finds the meeting in the agent's list by the row's ImportKey and lists the session as running.
        var live = ActivatorUtilities.CreateInstance<LiveService>(host.Services);
        await live.UpdateServer(DateTime.Now, live.ADb.Server.Single(s => s.ServerId == 1));
        // The Status 3 filter returns the session only after UpdateServer has run, and SessionId
        // is compared as text.
        Assert.Equal([id.ToString()], Names(await Table(client, "/Session/IndexData", ("Status", "3"), ("SearchBox", "Deneme")), "SessionId"));

        var info = Regex.Match(await Page(client, $"/Session/Api/{id}"), "href=\"([^\"]+getMeetingInfo[^\"]+)\"").Groups[1].Value;
        Assert.Contains("<returncode>SUCCESS</returncode>", await browser.GetStringAsync(info));

        await Joined((await client.GetAsync($"/Session/Join?ServerId=1&MeetingId={key}")).Headers.Location);
        var guest = host.Client();
        Assert.Contains("Deneme Oturumu", await Page(guest, $"/Session/Invitation?SessionKey={key}"));
        await Joined((await guest.PostAsync("/Session/Invitation", new FormUrlEncodedContent(new Dictionary<string, string>
            { ["ServerId"] = "1", ["SessionKey"] = key, ["FullName"] = "Misafir" }))).Headers.Location);

        var end = await client.GetAsync($"/Session/End?ServerId=1&MeetingId={key}");
        Assert.Equal("/Session?ServerId=1", end.Headers.Location?.OriginalString);
        Assert.False((await bbb.MeetingInfo(key)).Success);

        // The Ended callback needs no sign-in, and with MeetingId 0 the session can only be
        // identified by its SessionKey.
        Assert.Equal(HttpStatusCode.OK, (await host.Client().GetAsync($"/Session/Ended?SessionKey={key}&MeetingId=0")).StatusCode);
        Assert.Equal(4, host.Live(db => db.Session.Single(s => s.SessionId == id).Status));
        Assert.Equal(meetingId, host.Live(db => db.SessionLog.Single(l => l.SessionId == id && l.LogType == "Session.Ended").LogData));
    }

    [Fact]
    public async Task Join_url_is_signed_over_its_query_with_the_server_secret_for_the_meeting_in_lower_case()
    {
        var location = (await (await host.SignInAsync()).GetAsync("/Session/Join?ServerId=1&MeetingId=ABC-Def")).Headers.Location;
        Assert.StartsWith(host.Agent.Url + "/bigbluebutton/api/join?", location.ToString());
        var query = location.Query.TrimStart('?');
        // Worked: checksum is the last parameter, so query[..at] is everything that was signed,
        // and at + 10 skips the ten characters of "&checksum=". The expected value is the
        // lower-case hex SHA-1 of "join", that signed query and the secret.
        var at = query.LastIndexOf("&checksum=", StringComparison.Ordinal);
        Assert.Equal(Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes("join" + query[..at] + ScreenAgent.Secret))), query[(at + 10)..]);
        var parameters = QueryHelpers.ParseQuery(query);
        // The meeting id is lower-cased: ABC-Def reaches BBB as abc-def.
        Assert.Equal("abc-def", parameters["meetingID"]);
        Assert.Equal("Sistem Yöneticisi", parameters["fullName"]);
        Assert.Equal("1", parameters["userID"]);
        Assert.Equal("tmp", parameters["password"]);
    }

    /// <summary>BBB accepts the join address and sends the browser on to its client.</summary>
    private async Task Joined(Uri join)
    {
        // For an accepted join the stub answers with a redirect whose Location points at
        // /html5client/join.
        var answer = await browser.GetAsync(join);
        Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
        Assert.Contains("/html5client/join", answer.Headers.Location?.ToString());
    }
}
