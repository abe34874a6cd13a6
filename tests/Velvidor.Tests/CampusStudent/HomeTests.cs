using System.Net;

namespace Velvidor.Tests.CampusStudent;

/// <summary>P4's start, sign-in, dashboard and the simulations in its header (issue 9); HomeControllerBase's screens are P3's HomeScreenTests.</summary>
[Collection(nameof(CampusStudentCollection))]
public class HomeTests(CampusStudentHost host)
{
    [Fact]
    public async Task Without_sign_in_the_dashboard_answers_with_the_challenge()
    {
        var answer = await host.Anonymous().GetAsync("/");

        Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
        Assert.StartsWith(host.Oidc.Authority + "/", answer.Headers.Location.ToString());
    }

    [Fact]
    public async Task Signed_in_the_dashboard_lists_the_students_courses_and_exams()
    {
        var client = await host.SignInAsync();

        var page = await client.PageAsync("/");

        Assert.Contains("BM101 - Programlamaya Giriş", page);
        Assert.Contains("Sınavlarım", page);
        Assert.Contains("Velvidor Kampüs", page);
    }

    [Fact]
    public async Task The_users_simulations_are_listed_in_the_header()
    {
        var name = "Simüle " + Guid.NewGuid().ToString("N")[..8];
        host.Db(db => db.UserSimulate.Add(new Velvidor.Data.UserSimulate { CompanyId = 1, UserId = 3, UName = "student1", TUId = 4, TUName = "student2", TUserName = name, DateStart = DateTime.Now }));
        var client = await host.SignInAsync();

        var page = await client.PageAsync("/Home/About");

        Assert.Contains(name, page[page.IndexOf("<nav")..page.IndexOf("</nav>")]);
        Assert.DoesNotContain(name, await (await host.SignInAsync("student2")).PageAsync("/Home/About"));
    }
}
