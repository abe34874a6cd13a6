extern alias perculus3stub;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Velvidor.Perculus3;

namespace Velvidor.Tests.Perculus3;

/// <summary>043's Perculus3Client against stubs/perculus3, called as 046's Perculus3Service calls it.</summary>
public class Perculus3ClientTests
{
    [Fact]
    public async Task A_session_is_created_and_a_student_added_joins_through_the_attendee_url()
    {
        await using var server = perculus3stub::Velvidor.Stubs.Perculus3.Perculus3Stub.Build("http://127.0.0.1:0", "api-user", "p3-secret", "velvidor");
        await server.StartAsync();
        var url = server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        // The settings as Perculus3Service.SettingsGet makes them from a VClassProvider row (Data = account, any Version but "1").
        var client = new Perculus3Client(new Perculus3Settings { Url = url, UserName = "api-user", Password = "p3-secret", AccountId = "velvidor", ClientId = "api", Version = "3" }, NullLogger.Instance);

        var session = client.SessionCreate(new SessionCreate { name = "BM101 Canlı Ders", description = "BM101 Canlı Ders", duration = "60", lang = "tr", start_date = DateTime.Now.ToString("s"), status = "1" });
        Assert.True(session.Success, session.Message);
        var sessionId = new Guid(session.Data.session_id);
        var attendee = await client.AttendeeCreate(new AttendeeCreate { sessionId = sessionId.ToString(), name = "Ali", surname = "Öğrenci", email = "student1@velvidor.local", role = "u", ClientId = "1" });
        Assert.True(attendee.Success, attendee.Message);

        using var browser = new HttpClient();
        (await browser.GetAsync(attendee.Data.Url)).EnsureSuccessStatusCode();
        var report = await client.SessionStatsAttendee(sessionId.ToString(), "student1@velvidor.local");
        Assert.True(report.Success, report.Message);
        Assert.Equal(1, report.Data.Values["joins"].GetInt32());

        var denied = new Perculus3Client(new Perculus3Settings { Url = url, UserName = "api-user", Password = "wrong", AccountId = "velvidor", ClientId = "api" }, NullLogger.Instance);
        Assert.Equal("Denied", denied.SessionGet(sessionId.ToString()).Message);
    }
}
