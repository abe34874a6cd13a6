namespace Velvidor.Tests.CampusStudent;

/// <summary>P4's simulations in its header; its sign-in is every test's SignInAsync, its dashboard ExamTests', HomeControllerBase's screens P3's HomeScreenTests.</summary>
[Collection(nameof(CampusStudentCollection))]
public class HomeTests(CampusStudentHost host)
{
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
