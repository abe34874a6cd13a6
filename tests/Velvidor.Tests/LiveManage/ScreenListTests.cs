/*
 * Drives the list screens of the live-manage app over HTTP as a signed-in user. Rows seeds rooms,
 * meetings and sessions into the shared host and returns early when a room already exists, so the
 * tests can run in any order. The tests post list forms through Table and compare the rows' names
 * with Names. They check that each Index page names its IndexData url and search box, that
 * sessions split between the Session and Record lists by status, that the meeting filter judges
 * status from the start time, and that sort and paging counts are computed before and after
 * filtering.
 */
using Velvidor.Live.Data.Entity;
using static Velvidor.Tests.LiveManage.ScreenHost;

namespace Velvidor.Tests.LiveManage;

/// <summary>The list screens (Index and the IndexData pages their tables post) and the filter, sort and paging rules.</summary>
[Collection(nameof(ScreenCollection))]
public class ScreenListTests(ScreenHost host)
{
    [Theory]
    [InlineData("Department", "Fen", "DepartmentName", "Fen Edebiyat")]
    [InlineData("Unit", "Bilg", "UnitName", "Bilgisayar")]
    [InlineData("Course", "Analiz", "CourseName", "Analiz")]
    [InlineData("Room", "Oda A", "RoomName", "Oda A")]
    [InlineData("Meeting", "Toplantı A", "MeetingName", "Toplantı A")]
    [InlineData("Session", "Liste canlı", "SessionName", "Liste canlı")]
    [InlineData("Record", "Liste kayıt", "SessionName", "Liste kayıt")]
    public async Task Each_list_shows_its_screen_and_finds_rows_by_the_search_box(string list, string search, string member, string found)
    {
        Rows();
        var client = await host.SignInAsync();
        var page = await Page(client, $"/{list}/Index");
        Assert.Contains($"url = \"/{list}/IndexData\"", page);
        Assert.Contains("name=\"SearchBox\"", page);
        var table = await Table(client, $"/{list}/IndexData", ("Draw", "3"), ("Start", "0"), ("Length", "10"), ("SearchBox", search));
        // The posted Draw value of 3 must come back unchanged.
        Assert.Equal(3, (int)table["Draw"]);
        // Each search term matches exactly one seeded row in its list.
        Assert.Equal([found], Names(table, member));
    }

    [Fact]
    public async Task Session_list_holds_unfinished_sessions_and_record_list_finished_ones_by_status()
    {
        Rows();
        var client = await host.SignInAsync();
        string[] Of(System.Text.Json.Nodes.JsonNode t) => Names(t, "SessionName").Where(n => n.StartsWith("Liste")).Order().ToArray();
        // Sessions with status 1 and 3 appear in the Session list and those with status 4 and 8 in
        // the Record list; a Status value narrows each list to that status. Of keeps only the
        // "Liste" rows, so other tests' sessions do not matter.
        Assert.Equal(["Liste canlı", "Liste planlı"], Of(await Table(client, "/Session/IndexData", ("Length", "50"))));
        Assert.Equal(["Liste canlı"], Of(await Table(client, "/Session/IndexData", ("Length", "50"), ("Status", "3"))));
        Assert.Equal(["Liste kayıt", "Liste yayında"], Of(await Table(client, "/Record/IndexData", ("Length", "50"))));
        Assert.Equal(["Liste yayında"], Of(await Table(client, "/Record/IndexData", ("Length", "50"), ("Status", "8"))));
    }

    [Theory]
    [InlineData("0", "Toplantı B")]
    [InlineData("1", "Toplantı A")]
    [InlineData("4", "Toplantı C,Toplantı D")]
    [InlineData("9", "Toplantı E")]
    public async Task Meeting_status_filter_reads_not_started_running_and_ended_from_the_time(string status, string names)
    {
        Rows();
        var table = await Table(await host.SignInAsync(), "/Meeting/IndexData", ("Length", "50"), ("Status", status), ("SortOrder", "MeetingName ASC"));
        // The stored Status does not decide the result. Toplantı C is stored as 0 but started a
        // day ago for 60 minutes, so it is returned with D under 4. A, which started 10 minutes
        // ago, is returned under 1; B, which starts tomorrow, under 0; and E, which is deleted,
        // only under 9.
        Assert.Equal(names.Split(','), Names(table, "MeetingName"));
    }

    [Fact]
    public async Task Sorting_follows_the_column_sort_property_and_paging_counts_before_and_after_the_filters()
    {
        // This test does not call Rows because it lists only the three courses the host seeds
        // itself. SortProperty maps the UnitName column to Unit.UnitName.
        var client = await host.SignInAsync();
        (string, string)[] ByUnit(string dir) => [("SortOrder", "UnitName " + dir), ("ColumnsData[0].Name", "CourseName"), ("ColumnsData[1].Name", "UnitName"), ("ColumnsData[1].SortProperty", "Unit.UnitName")];
        // Sorting by unit name descending puts Matematik before Bilgisayar, so the first page of
        // one row is Analiz.
        var page = await Table(client, "/Course/IndexData", [("Start", "0"), ("Length", "1"), .. ByUnit("DESC")]);
        Assert.Equal(["Analiz"], Names(page, "CourseName"));
        Assert.Equal(3, (int)page["RecordsTotal"]);
        Assert.Equal(3, (int)page["RecordsFiltered"]);

        // DepartmentId 1 leaves Veri Yapıları and Algoritmalar; sorted by name descending, row 1
        // is Algoritmalar. RecordsTotal still counts all 3 courses, while RecordsFiltered counts
        // the 2 left after the filter.
        var second = await Table(client, "/Course/IndexData", ("Start", "1"), ("Length", "1"), ("SortOrder", "CourseName DESC"), ("DepartmentId", "1"));
        Assert.Equal(["Algoritmalar"], Names(second, "CourseName"));
        Assert.Equal(3, (int)second["RecordsTotal"]);
        Assert.Equal(2, (int)second["RecordsFiltered"]);
        // A column that names no member of the rows is not sorted on, and the rows still come.
        Assert.Equal(3, (int)(await Table(client, "/Course/IndexData", ("SortOrder", "Actions ASC")))["RecordsFiltered"]);
    }

    private void Rows()
    {
        // The collection shares one host, so the seeding runs only when no room exists yet; the
        // fixed ids would otherwise clash.
        if (host.Live(db => db.Room.Any())) return;
        var now = DateTime.Now;
        host.Change(db =>
        {
            db.Room.Add(new Room { RoomId = 1, CompanyId = 1, DepartmentId = 1, UnitId = 1, CourseId = 1, ServerId = 1, RoomName = "Oda A", RoomKey = Guid.NewGuid(), Enable = true });
            db.Meeting.AddRange(
                new Meeting { MeetingId = 1, CompanyId = 1, CourseId = 1, ServerId = 1, MeetingName = "Toplantı A", StartDate = now.AddMinutes(-10), Duration = 60, Status = 0 },
                new Meeting { MeetingId = 2, CompanyId = 1, CourseId = 1, ServerId = 1, MeetingName = "Toplantı B", StartDate = now.AddDays(1), Duration = 60, Status = 0 },
                new Meeting { MeetingId = 3, CompanyId = 1, CourseId = 1, ServerId = 1, MeetingName = "Toplantı C", StartDate = now.AddDays(-1), Duration = 60, Status = 0 },
                new Meeting { MeetingId = 4, CompanyId = 1, CourseId = 1, ServerId = 1, MeetingName = "Toplantı D", StartDate = now.AddDays(-2), Duration = 60, Status = 4 },
                new Meeting { MeetingId = 5, CompanyId = 1, CourseId = 1, ServerId = 1, MeetingName = "Toplantı E", StartDate = now.AddDays(-3), Duration = 60, Status = 4, Deleted = true });
        });
        // The start times give the sessions a set order in time: Liste planlı an hour ahead, Liste
        // canlı by default ten minutes ago, and the two finished ones one and two days back.
        host.Session(11, "Liste planlı", 1, now.AddHours(1));
        host.Session(12, "Liste canlı", 3);
        host.Session(13, "Liste kayıt", 4, now.AddDays(-1));
        host.Session(14, "Liste yayında", 8, now.AddDays(-2));
    }
}
