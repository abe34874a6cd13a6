using System.Net;
using Microsoft.EntityFrameworkCore;
using Velvidor.Data;

namespace Velvidor.Tests.CampusStudent;

/// <summary>Announcements, support tickets, FAQ and the account screens.</summary>
[Collection(nameof(CampusStudentCollection))]
public class CampusServicesTests(CampusStudentHost host)
{
    /// <summary>
    /// Builds an enabled announcement for company 1, unit 1 and course 1 whose body repeats its
    /// title; only the roles string and group id vary, so one test can seed a row the student
    /// should see beside one the student should not.
    /// </summary>
    static Announce Announce(string title, string roles, int? groupId) => new()
    {
        CompanyId = 1, Enable = true, TargetType = 3, TargetRoles = roles, UnitId = 1, CourseId = 1, GroupId = groupId, UserId = 2, Title = title, Body = title,
        CDate = DateTime.Now, CUId = 2, CUName = "Ayşe Eğitmen", UDate = DateTime.Now, UUName = "Ayşe Eğitmen"
    };

    [Fact]
    public async Task Announcements_list_those_for_the_students_group_and_role()
    {
        // The lambda returns 0 only because Db needs a result; Db itself saves the added rows once
        // the lambda has run.
        host.Db(db =>
        {
            db.Announce.AddRange(Announce("Sınıf duyurusu", "4", 1), Announce("Eğitmen duyurusu", "3", null));
            return 0;
        });
        var client = await host.SignInAsync();

        // The index and the List action are both expected to apply the same filter: the group-1
        // announcement with roles "4" appears as a heading, and the group-less one with roles "3"
        // appears nowhere.
        foreach (var path in new[] { "/Announce", "/Announce/List" })
        {
            var page = await client.PageAsync(path);
            Assert.Contains("<h2>Sınıf duyurusu</h2>", page);
            Assert.DoesNotContain("Eğitmen duyurusu", page);
        }
    }

    /// <summary>
    /// Seeds a support category and one title under it and returns the title's id. SaveChanges runs
    /// after the category so its generated CategoryId exists before the title refers to it. The
    /// category name is the title name plus " kategorisi", which the FAQ test matches, and typeId
    /// goes straight onto the category.
    /// </summary>
    int Title(string name, int typeId = 1) => host.Db(db =>
    {
        var category = new SupportCategory { Name = name + " kategorisi", TypeId = typeId, Enable = true, CDate = DateTime.Now, CUName = "Sys" };
        db.SupportCategory.Add(category);
        db.SaveChanges();
        var title = new SupportTitle { Name = name, CategoryId = category.CategoryId, CompanyId = 1, Enable = true, CDate = DateTime.Now, CUName = "Sys" };
        db.SupportTitle.Add(title);
        db.SaveChanges();
        return title.TitleId;
    });

    [Fact]
    public async Task A_ticket_is_added_listed_with_its_status_detailed_and_answered()
    {
        var titleId = Title("Videolar açılmıyor");
        var client = await host.SignInAsync();

        // The add page for a title is expected to show that title's name.
        Assert.Contains("Videolar açılmıyor", await client.PageAsync($"/Support/Add/{titleId}"));
        // PostFormAsync reads the hidden fields from /Support/Add/{id} but posts to /Support/Add;
        // a successful add answers with a redirect.
        var add = await client.PostFormAsync($"/Support/Add/{titleId}", "/Support/Add", new() { ["TitleId"] = titleId.ToString(), ["Description"] = "Hafta 1 videosu" });
        Assert.Equal(HttpStatusCode.Redirect, add.StatusCode);
        // Single throws if the post made no ticket, or more than one, for this freshly seeded
        // title.
        var ticketId = host.Db(db => db.Ticket.Single(t => t.TitleId == titleId).TicketId);
        var list = await client.PageAsync("/Support");
        Assert.Contains($"/Support/Details/{ticketId}", list);
        Assert.Contains("Açık", list);

        // MessageAdd is posted directly with just the ticket id and body; only the details page
        // afterwards shows whether both the description and the message were stored.
        await client.PostAsync("/Support/MessageAdd", new FormUrlEncodedContent(new Dictionary<string, string> { ["TicketId"] = ticketId.ToString(), ["Body"] = "Ek bilgi" }));
        var details = await client.PageAsync($"/Support/Details/{ticketId}");
        Assert.Contains("Hafta 1 videosu", details);
        Assert.Contains("Ek bilgi", details);
    }

    [Fact]
    public async Task A_second_open_ticket_on_one_title_within_the_hour_is_refused()
    {
        var titleId = Title("Sınav ekranı");
        var client = await host.SignInAsync("student2");
        var form = new Dictionary<string, string> { ["TitleId"] = titleId.ToString(), ["Description"] = "Açılmıyor" };

        // new(form) hands each call its own copy, because PostFormAsync adds the page's hidden
        // fields into the dictionary it is given.
        await client.PostFormAsync($"/Support/Add/{titleId}", "/Support/Add", new(form));
        await client.PostFormAsync($"/Support/Add/{titleId}", "/Support/Add", new(form));
        // The second post is expected to be refused with a message on the support list, and to
        // leave a single ticket row for the title.
        Assert.Contains("Aynı başlığa ait çözülmemiş bildiriminiz zaten var", await client.PageAsync("/Support"));
        Assert.Equal(1, host.Db(db => db.Ticket.Count(t => t.TitleId == titleId)));

        // Backdating the first ticket by two hours moves it out of the one-hour window, so the
        // same post is then accepted and a second row appears.
        host.Db(db => db.Ticket.Single(t => t.TitleId == titleId).TicketDate = DateTime.Now.AddHours(-2));
        await client.PostFormAsync($"/Support/Add/{titleId}", "/Support/Add", new(form));
        Assert.Equal(2, host.Db(db => db.Ticket.Count(t => t.TitleId == titleId)));
    }

    [Fact]
    public async Task A_solved_ticket_is_reopened_and_another_users_ticket_is_not_shown()
    {
        var titleId = Title("Ödev yüklenmiyor");
        // The ticket is seeded directly for user 3 (student1) with Status 3 rather than made
        // through the app, so the test controls its starting state.
        var ticketId = host.Db(db =>
        {
            var ticket = new Ticket { CompanyId = 1, TitleId = titleId, UserId = 3, Description = "Yüklenmiyor", Status = 3, TicketDate = DateTime.Now };
            db.Ticket.Add(ticket);
            db.SaveChanges();
            return ticket.TicketId;
        });
        var client = await host.SignInAsync();

        // Open is expected to redirect to the ticket's details and to set Status back to 1;
        // AsNoTracking reads the stored value.
        var open = await client.GetAsync($"/Support/Open/{ticketId}");
        Assert.Equal($"/Support/Details/{ticketId}", open.Headers.Location.ToString());
        Assert.Equal(1, host.Db(db => db.Ticket.AsNoTracking().Single(t => t.TicketId == ticketId).Status));

        // student2 asking for student1's ticket is redirected to the support list instead of
        // seeing it.
        var other = await (await host.SignInAsync("student2")).GetAsync($"/Support/Details/{ticketId}");
        Assert.Equal("/Support", other.Headers.Location.ToString());
    }

    [Fact]
    public async Task Faq_lists_the_questions_of_its_categories()
    {
        // The category is made with TypeId 2, and the FAQ entry is attached to it through the
        // seeded title's CategoryId.
        var titleId = Title("Sıkça sorulanlar", 2);
        host.Db(db =>
        {
            var categoryId = db.SupportTitle.Single(t => t.TitleId == titleId).CategoryId;
            db.Faq.Add(new Faq { CompanyId = 1, CategoryId = categoryId, FaqIndex = 1, Question = "Parolamı nasıl değiştiririm?", Answer = "Hesabım sayfasından." });
            return 0;
        });
        var client = await host.SignInAsync();

        var page = await client.PageAsync("/Faq");

        // The category name, with the suffix that Title adds, is expected as a heading, and the
        // question as a definition term.
        Assert.Contains("<h2>Sıkça sorulanlar kategorisi</h2>", page);
        Assert.Contains("<dt>Parolamı nasıl değiştiririm?</dt>", page);
    }

    [Fact]
    public async Task Account_shows_the_profile_and_saves_its_contact_fields()
    {
        var client = await host.SignInAsync();
        Assert.Contains("Ali Öğrenci", await client.PageAsync("/Account"));

        // Id 3 is sent with the contact fields. The save is expected to answer 200 with the page
        // rather than redirect, and user 3's row to hold exactly the posted values, with the birth
        // date parsed from its ISO form.
        var answer = await client.PostFormAsync("/Account", "/Account/Index", new() { ["Id"] = "3", ["Email2"] = "ali@example.test", ["PhoneNumber"] = "5551234567", ["BirthDate"] = "2004-05-06" });

        Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
        // The saved page still shows whose account it is.
        Assert.Contains("<h1>Ali Öğrenci</h1>", System.Net.WebUtility.HtmlDecode(await answer.Content.ReadAsStringAsync()));
        var user = host.Db(db => db.User.AsNoTracking().Single(u => u.Id == 3));
        Assert.Equal(("ali@example.test", "5551234567", new DateTime(2004, 5, 6)), (user.Email2, user.PhoneNumber, user.BirthDate));
    }

    [Fact]
    public async Task ChangePassword_refuses_a_wrong_old_password_and_takes_the_right_one()
    {
        var client = await host.SignInAsync("student2");
        // student2 is user 4. Its hash is kept so the last step can restore it, since SignInAsync
        // signs every user in with the user name as password.
        var before = host.Db(db => db.User.AsNoTracking().Single(u => u.Id == 4).PasswordHash);
        // Both posts use the same new password and confirmation; only the old password differs.
        Dictionary<string, string> Form(string old) => new() { ["OldPassword"] = old, ["NewPassword"] = "yeni-parola", ["ConfirmPassword"] = "yeni-parola" };

        var wrong = await client.PostFormAsync("/Account/ChangePassword", "/Account/ChangePassword", Form("yanlis"));
        // A wrong old password gets the form back with its message, and the stored hash must be
        // unchanged.
        Assert.Contains("Mevcut parolanız doğrulanmadı", System.Net.WebUtility.HtmlDecode(await wrong.Content.ReadAsStringAsync()));
        Assert.Equal(before, host.Db(db => db.User.AsNoTracking().Single(u => u.Id == 4).PasswordHash));

        // The right old password is the user name; success redirects, and the stored hash then
        // equals CryptoHelper.EncryptHash of the new password.
        var right = await client.PostFormAsync("/Account/ChangePassword", "/Account/ChangePassword", Form("student2"));
        Assert.Equal(HttpStatusCode.Redirect, right.StatusCode);
        Assert.Equal(CryptoHelper.EncryptHash("yeni-parola"), host.Db(db => db.User.AsNoTracking().Single(u => u.Id == 4).PasswordHash));
        // Restores the earlier hash; Db saves the tracked change after the lambda runs.
        host.Db(db => db.User.Single(u => u.Id == 4).PasswordHash = before);
    }

    [Fact]
    public async Task LogOut_ends_the_session_at_the_sign_in_service_and_Login_leads_home()
    {
        var client = await host.SignInAsync();
        // A signed-in user hitting Login is sent to the home page.
        var login = await client.GetAsync("/Account/Login");
        Assert.Equal("/", login.Headers.Location.ToString());

        var logout = await client.GetAsync("/Account/LogOut");

        Assert.Equal(HttpStatusCode.Redirect, logout.StatusCode);
        Assert.StartsWith(host.Oidc.Authority + "/", logout.Headers.Location.ToString());
        Assert.Contains("id_token_hint=", logout.Headers.Location.ToString());
        Assert.StartsWith(host.Oidc.Authority + "/", (await client.GetAsync("/")).Headers.Location.ToString());
    }
}
