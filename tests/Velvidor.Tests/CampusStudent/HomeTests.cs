using System.Net;

namespace Velvidor.Tests.CampusStudent;

/// <summary>P4's start, sign-in, dashboard and HomeControllerBase's screens (issue 9).</summary>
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
    public async Task An_unknown_path_gives_the_404_page_once()
    {
        var client = await host.SignInAsync();

        var first = await client.GetAsync("/no/such/page");
        Assert.Equal(HttpStatusCode.Redirect, first.StatusCode);
        Assert.Equal("/error/404", first.Headers.Location.ToString());
        var page = await client.GetAsync(first.Headers.Location);

        Assert.Equal(HttpStatusCode.OK, page.StatusCode);
        Assert.Contains("<h1>404</h1>", await page.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Error_gives_the_page_of_its_code()
    {
        var client = host.Anonymous();

        Assert.Contains("<h1>403</h1>", await client.PageAsync("/error/403"));
        Assert.Contains("<h1>Hata</h1>", await client.PageAsync("/error/500"));
    }

    [Fact]
    public async Task ClaimsUI_shows_the_signed_in_users_claims()
    {
        var client = await host.SignInAsync("student2");

        var page = await client.PageAsync("/Home/ClaimsUI");

        Assert.Contains("<td>sub</td><td>4</td>", page);
        Assert.Contains("<td>role</td><td>Student</td>", page);
    }

    [Fact]
    public async Task An_information_page_is_served()
    {
        var client = await host.SignInAsync();

        Assert.Contains("<h1>Hakkında</h1>", await client.PageAsync("/Home/About"));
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
