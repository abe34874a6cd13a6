extern alias perculus3stub;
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
    public async Task The_attendee_report_is_read_and_a_wrong_password_is_denied()
    {
        await using var server = perculus3stub::Velvidor.Stubs.Perculus3.Perculus3Stub.Build("http://127.0.0.1:0", "api-user", "p3-secret", "velvidor");
        await server.StartAsync();
        var url = server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        // The settings as Perculus3Service.SettingsGet makes them from a VClassProvider row (Data = account, any Version but "1").
        var client = new Perculus3Client(new Perculus3Settings { Url = url, UserName = "api-user", Password = "p3-secret", AccountId = "velvidor", ClientId = "api", Version = "3" }, NullLogger.Instance);
        // The session and its attendee as the student's Details makes them (VClassTests); no job of the apps calls the report.
        var sessionId = client.SessionCreate(new SessionCreate { name = "BM101 Canlı Ders", description = "BM101 Canlı Ders", duration = "60", lang = "tr", start_date = DateTime.Now.ToString("s"), status = "1" }).Data.session_id;
        await client.AttendeeCreate(new AttendeeCreate { sessionId = sessionId, name = "Ali", surname = "Öğrenci", email = "student1@velvidor.local", role = "u", ClientId = "1" });

        var report = await client.SessionStatsAttendee(sessionId, "student1@velvidor.local");
        Assert.True(report.Success, report.Message);
        Assert.Equal(("Ali", 0), (report.Data.Values["name"].GetString(), report.Data.Values["joins"].GetInt32()));

        var denied = new Perculus3Client(new Perculus3Settings { Url = url, UserName = "api-user", Password = "wrong", AccountId = "velvidor", ClientId = "api" }, NullLogger.Instance);
        Assert.Equal("Denied", denied.SessionGet(sessionId).Message);
    }
}
