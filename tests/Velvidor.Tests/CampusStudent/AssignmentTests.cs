/*
 * Signs students into the campus student site through CampusStudentHost and drives the assignment
 * pages over HTTP. NewAssignment inserts an assignment of group 1 directly. Enroll opens it
 * through /Assignment/Enroll and returns the enrollment id taken from the redirect. Upload posts a
 * file and flattens the JSON answer to one string. Tests then check page text, the stored
 * AssignmentSession and AssignmentMessage rows, and files under host.FilesPath.
 */
using System.Net;
using System.Net.Http.Headers;
using Microsoft.EntityFrameworkCore;
using Velvidor.Data;

namespace Velvidor.Tests.CampusStudent;

/// <summary>Assignments: details, text and file submissions with their limits, download, messages.</summary>
[Collection(nameof(CampusStudentCollection))]
public class AssignmentTests(CampusStudentHost host)
{
    /// <summary>
    /// Expects exactly one course enrollment for the user; its id is passed as ceid.
    /// </summary>
    int CourseEnrollment(int userId) => host.Db(db => db.Enrollment.Single(e => e.UserId == userId).EnrollmentId);

    /// <summary>An assignment of group A of BM101 as a teacher would publish it.</summary>
    int NewAssignment(string name, int uploadType, int dateLimit, DateTime start, DateTime end, int uploadSize = 1) => host.Db(db =>
    {
        // UploadSize is in megabytes: with the default of 1, a file of 1024*1024+1 bytes is
        // refused.
        var assignment = new Assignment
        {
            CourseId = 1, GroupId = 1, TermId = 1, Name = name, Description = name, Publish = true, DateLimit = dateLimit,
            DateStart = start, DateEnd = end, Repeat = 3, RepeatMax = 5, UploadType = uploadType, UploadSize = uploadSize, Completion = 1, EnrollType = 1
        };
        db.Assignment.Add(assignment);
        // Saved first so AssignmentId is set before the AssignmentGroup row that links it to group
        // 1.
        db.SaveChanges();
        db.AssignmentGroup.Add(new AssignmentGroup { AssignmentId = assignment.AssignmentId, GroupId = 1, CDate = DateTime.Now, CUName = "Sys" });
        return assignment.AssignmentId;
    });

    async Task<int> Enroll(HttpClient client, int assignmentId, int userId)
    {
        var answer = await client.GetAsync($"/Assignment/Enroll/{assignmentId}?ceid={CourseEnrollment(userId)}");
        Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
        // The enrollment id is the last segment of the redirect's Location; a location ending in
        // /12 gives 12.
        return int.Parse(answer.Headers.Location.ToString().Split('/').Last());
    }

    /// <summary>The upload's answer: its message, with "success: " in front when it was taken.</summary>
    static async Task<string> Upload(HttpClient client, int enrollmentId, string fileName, byte[] bytes)
    {
        var form = new MultipartFormDataContent { { new ByteArrayContent(bytes), "file", fileName } };
        var result = System.Text.Json.JsonDocument.Parse(await (await client.PostAsync($"/Assignment/FileUpload/{enrollmentId}", form)).Content.ReadAsStringAsync()).RootElement;
        // A taken upload gives "success: " plus its message, and a refused one gives only the
        // message, so one string check covers both.
        return (result.GetProperty("IsSuccess").GetBoolean() ? "success: " : "") + result.GetProperty("Message").GetString();
    }

    [Fact]
    public async Task A_text_assignment_takes_one_text_and_refuses_a_second_one_and_any_file()
    {
        var client = await host.SignInAsync();
        // Enrolls user 3 in the seeded assignment 1.
        var id = await Enroll(client, 1, 3);

        var page = await client.PageAsync($"/Assignment/Details/{id}");
        Assert.Contains("1. Ödev", page);
        Assert.Contains("Giriş haftasının ödevi", page);
        // A file on this text-only assignment is refused with its message.
        Assert.Contains("Sadece yazı", await Upload(client, id, "odev.pdf", [1, 2, 3]));

        var first = await client.PostFormAsync($"/Assignment/Details/{id}", "/Assignment/SessionAdd", new() { ["EnrollmentId"] = id.ToString(), ["SessionBody"] = "İlk teslim" });
        Assert.Equal(HttpStatusCode.Redirect, first.StatusCode);
        Assert.Contains("İlk teslim", await client.PageAsync($"/Assignment/Details/{id}"));
        // The second text is refused, and the page then shows the refusal.
        await client.PostFormAsync($"/Assignment/Details/{id}", "/Assignment/SessionAdd", new() { ["EnrollmentId"] = id.ToString(), ["SessionBody"] = "İkinci teslim" });
        Assert.Contains("Yükleme hakkınız kalmadı", await client.PageAsync($"/Assignment/Details/{id}"));

        // Only the first text is stored.
        Assert.Equal(["İlk teslim"], host.Db(db => db.AssignmentSession.Where(s => s.EnrollmentId == id).Select(s => s.SessionBody).ToList()));
    }

    [Fact]
    public async Task An_uploaded_file_lands_under_the_files_folder_and_is_served_again()
    {
        var client = await host.SignInAsync();
        // Upload type 2, with a window from yesterday to tomorrow that is open now.
        var id = await Enroll(client, NewAssignment("Dosya ödevi", 2, 2, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1)), 3);
        byte[] bytes = [37, 80, 68, 70, 1, 2, 3];

        Assert.Equal("success: Ödeviniz teslim edildi", await Upload(client, id, "Rapor 1.pdf", bytes));

        var file = host.Db(db => db.AssignmentSession.Single(s => s.EnrollmentId == id).SessionFile);
        Assert.StartsWith($"~/Files/Uploads/velvidor/AssignmentSession/{id}/", file);
        // "Rapor 1.pdf" is stored lowercased, with the space turned into an underscore.
        Assert.EndsWith("/rapor_1.pdf", file);
        // file[8..] drops the 8 characters "~/Files/", leaving the path relative to FilesPath.
        Assert.True(File.Exists(Path.Combine(host.FilesPath, file[8..])));
        // file[1..] drops the "~", giving the /Files/Uploads/... URL that serves the same bytes.
        Assert.Equal(bytes, await client.GetByteArrayAsync(file[1..]));
    }

    [Fact]
    public async Task An_upload_is_refused_over_the_size_limit_outside_the_dates_and_on_another_students_enrollment()
    {
        var client = await host.SignInAsync();
        var open = await Enroll(client, NewAssignment("Boyut", 2, 2, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1)), 3);
        // past closed yesterday and future opens tomorrow, so neither window includes now.
        var past = await Enroll(client, NewAssignment("Geçmiş", 2, 2, DateTime.Now.AddDays(-3), DateTime.Now.AddDays(-1)), 3);
        var future = await Enroll(client, NewAssignment("Gelecek", 2, 2, DateTime.Now.AddDays(1), DateTime.Now.AddDays(3)), 3);
        // A second student's client, used later on the first student's enrollment.
        var other = await host.SignInAsync("student2");

        // UploadSize 1 means 1 MB, so 1048577 bytes is one byte over.
        Assert.Contains("1 MB'tan büyük olamaz", await Upload(client, open, "buyuk.pdf", new byte[1024 * 1024 + 1]));
        Assert.Contains("Yükleme tarihi geçti", await Upload(client, past, "a.pdf", [1]));
        Assert.Contains("Yükleme tarihi gelmedi", await Upload(client, future, "a.pdf", [1]));
        Assert.Contains("Kayıt bulunamadı", await Upload(other, open, "a.pdf", [1]));
        // None of the refused uploads stored a session.
        Assert.False(host.Db(db => db.AssignmentSession.Any(s => s.EnrollmentId == open || s.EnrollmentId == past || s.EnrollmentId == future)));
    }

    [Theory]
    [InlineData("odev-belgesi.pdf", "application/pdf")]
    // A type outside the content type table goes out as octet-stream.
    [InlineData("odev-arsivi.zip", "application/octet-stream")]
    public async Task Download_gives_the_assignments_file(string name, string mediaType)
    {
        var client = await host.SignInAsync();
        var assignmentId = NewAssignment("Belgeli ödev " + name, 2, 0, DateTime.Now, DateTime.Now.AddDays(7));
        var path = Path.Combine(host.FilesPath, name);
        // The file lies at an absolute path that is recorded on the StorageFile row.
        File.WriteAllBytes(path, [37, 80, 68, 70, 9]);
        host.Db(db =>
        {
            var stored = new StorageFile { StorageId = 1, CompanyId = 1, TypeId = 1, UniqueKey = Guid.NewGuid(), Path = path, Name = name, CUName = "Sys", CDate = DateTime.Now };
            db.StorageFile.Add(stored);
            db.SaveChanges();
            // AssignmentFile2 links the stored file to the assignment that the enrollment belongs
            // to.
            db.AssignmentFile2.Add(new AssignmentFile2 { CompanyId = 1, CourseId = 1, AssignmentId = assignmentId, FileId = stored.FileId });
            return 0;
        });
        var id = await Enroll(client, assignmentId, 3);

        var answer = await client.GetAsync($"/Assignment/Download/{id}");

        Assert.Equal(mediaType, answer.Content.Headers.ContentType.MediaType);
        // The download name is the stored Name.
        Assert.Equal(name, answer.Content.Headers.ContentDisposition.FileName);
        Assert.Equal([37, 80, 68, 70, 9], await answer.Content.ReadAsByteArrayAsync());
    }

    [Fact]
    public async Task A_message_is_added_and_only_its_writer_deletes_it()
    {
        var client = await host.SignInAsync();
        var assignmentId = NewAssignment("Mesajlı ödev", 1, 0, DateTime.Now, DateTime.Now.AddDays(7));
        var id = await Enroll(client, assignmentId, 3);

        await client.PostAsync("/Assignment/MessageAdd", new FormUrlEncodedContent(new Dictionary<string, string> { ["AssignmentId"] = assignmentId.ToString(), ["EnrollmentId"] = id.ToString(), ["Body"] = "Sorum var" }));
        Assert.Contains("Sorum var", await client.PageAsync($"/Assignment/Details/{id}"));
        var messageId = host.Db(db => db.AssignmentMessage.Single(m => m.EnrollmentId == id).MessageId);

        // student2 asks to delete the message written on the first student's enrollment.
        await (await host.SignInAsync("student2")).GetAsync($"/Assignment/MessageDelete/{messageId}?EnrollmentId={id}");
        // AsNoTracking reads the row afresh each time; the other student's request leaves Deleted
        // false.
        Assert.False(host.Db(db => db.AssignmentMessage.AsNoTracking().Single(m => m.MessageId == messageId).Deleted));
        await client.GetAsync($"/Assignment/MessageDelete/{messageId}?EnrollmentId={id}");
        // The writer's own request sets Deleted, so the row stays but is flagged.
        Assert.True(host.Db(db => db.AssignmentMessage.AsNoTracking().Single(m => m.MessageId == messageId).Deleted));
    }
}
