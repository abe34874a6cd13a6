/*
 * Tests the course and content screens of the student app on the shared host. It covers course
 * details and syllabus for the signed-in student's own enrollment, redirects when another
 * student's enrollment is asked for, and the content path from enrollment through the details page
 * to the play-tracking posts. The course enrollment id is looked up in TDb for the user. The
 * content session id is scraped from the details page and sent with each play post, and the last
 * asserts read the stored ContentEnrollment row.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Tests.CampusStudent;

/// <summary>Course details and syllabus, content viewing with play tracking.</summary>
[Collection(nameof(CampusStudentCollection))]
public class CourseContentTests(CampusStudentHost host)
{
    /// <summary>
    /// Single assumes the user has exactly one course enrollment in the seeded data.
    /// </summary>
    int CourseEnrollment(int userId) => host.Db(db => db.Enrollment.Single(e => e.UserId == userId).EnrollmentId);

    [Fact]
    public async Task Course_details_lists_the_students_activities_and_contents_and_the_syllabus_its_teachers()
    {
        var client = await host.SignInAsync();
        var ceid = CourseEnrollment(3);

        var page = await client.PageAsync($"/Course/Details/{ceid}");
        Assert.Contains("BM101 - Programlamaya Giriş", page);
        Assert.Contains("1. Ödev", page);
        Assert.Contains("1. Hafta: Giriş", page);
        Assert.Contains("1. Hafta Canlı Ders", page);
        // A closed exam's row shows why it is closed and when it ended; a content row names its type group.
        var exam = Regex.Match(page, "<tr class=\"activity[^>]*>(?:(?!</tr>).)*Ara Sınav.*?</tr>", RegexOptions.Singleline).Value;
        // The exam row is cut out by a pattern that cannot cross a closing tr before reaching the
        // exam name, and Singleline lets it span line breaks, so the end-date text is checked
        // within that row only.
        Assert.Matches(@"<td>\s*Sınava tarihi geçti ! Bitiş :", exam);
        // The content's type group is expected in the cell right after its link.
        Assert.Matches(@"1\. Hafta: Giriş</a></td>\s*<td>Media</td>", page);

        var syllabus = await client.PageAsync($"/Course/Syllabus/{ceid}");
        Assert.Contains("İzlence", syllabus);
        Assert.Contains("Ayşe Eğitmen", syllabus);
    }

    [Fact]
    public async Task Course_details_of_another_students_enrollment_shows_none_of_its_activities()
    {
        var client = await host.SignInAsync("student2");

        // student2 asks for student1's course enrollment and is redirected to the dashboard
        // instead.
        var answer = await client.GetAsync($"/Course/Details/{CourseEnrollment(3)}");

        Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
        Assert.Equal("/", answer.Headers.Location.ToString());
    }

    [Fact]
    public async Task Course_and_VClass_lists_lead_to_the_dashboard()
    {
        var client = await host.SignInAsync();

        // Both paths are expected to redirect straight to /.
        foreach (var path in new[] { "/Course", "/VClass" })
        {
            var answer = await client.GetAsync(path);
            Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
            Assert.Equal("/", answer.Headers.Location.ToString());
        }
    }

    [Fact]
    public async Task Content_enroll_opens_the_details_with_its_row_list_and_tracks_the_play()
    {
        var client = await host.SignInAsync();

        // Content 1 is enrolled under student1's course enrollment and group 1; the redirect's
        // path carries the new content enrollment id.
        var enroll = await client.GetAsync($"/Content/Enroll/1?ceid={CourseEnrollment(3)}&GroupId=1");
        Assert.Equal(HttpStatusCode.Redirect, enroll.StatusCode);
        var details = enroll.Headers.Location.ToString();
        Assert.StartsWith("/Content/Details/", details);
        var page = await client.PageAsync(details);
        // The row template (041's TemplateLite) draws the week's content with its index.
        Assert.Matches(@"1 -\s+1\. Hafta: Giriş", page);
        // The first visit is counted before the page is drawn: it shows as the first entry.
        Assert.Contains(", 1. giriş,", page);
        // The session id is the 36-character GUID in the page's data-session attribute, posted as
        // id with each play call.
        var session = Regex.Match(page, "data-session=\"([0-9a-f-]{36})\"").Groups[1].Value;

        // A start, a position update at 30 and an end at 600 of 600 are expected to leave the row
        // with Status 2, ScorePercent 100 and PlayTime 600.
        Assert.Contains("\"sonuc\":true", await Post(client, "/Content/PlayStart", session, ("duration", "600"), ("start", "0")));
        Assert.Contains("OK:30", await Post(client, "/Content/PlaySet", session, ("pos", "30")));
        Assert.Contains("\"sonuc\":true", await Post(client, "/Content/PlayEnd", session, ("duration", "600"), ("end", "600")));

        // Takes the last path segment with any query removed; for example, /Content/Details/17?a=1
        // gives 17.
        var enrollmentId = int.Parse(details.Split('/').Last().Split('?')[0]);
        var enrollment = host.Db(db => db.ContentEnrollment.AsNoTracking().Single(e => e.EnrollmentId == enrollmentId));
        Assert.Equal(2, enrollment.Status);
        Assert.Equal(100, enrollment.ScorePercent);
        Assert.Equal(600, enrollment.PlayTime);
    }

    [Fact]
    public async Task Content_details_of_another_students_enrollment_is_not_shown()
    {
        var owner = await host.SignInAsync();
        // student1 creates the content enrollment; student2 then asks for the same details URL and
        // must be redirected to /.
        var details = (await owner.GetAsync($"/Content/Enroll/1?ceid={CourseEnrollment(3)}&GroupId=1")).Headers.Location.ToString();
        var other = await host.SignInAsync("student2");

        var answer = await other.GetAsync(details);

        Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
        Assert.Equal("/", answer.Headers.Location.ToString());
    }

    /// <summary>
    /// Copies the given fields, sets id to the session id (overwriting any id among them), posts
    /// them as a form and returns the raw body without checking the status code.
    /// </summary>
    static async Task<string> Post(HttpClient client, string path, string id, params (string Key, string Value)[] fields)
    {
        var form = fields.ToDictionary(f => f.Key, f => f.Value);
        form["id"] = id;
        var answer = await client.PostAsync(path, new FormUrlEncodedContent(form));
        return await answer.Content.ReadAsStringAsync();
    }
}
