using Velvidor.Extensions.Template;

namespace Velvidor.Examples.Libraries;

/// <summary>
/// Templates (049, 072): RazorTemplateService renders Templates/Welcome.cshtml with a model, once by
/// its path and once through the model's [TemplateContent] property.
/// </summary>
public static class TemplateExample
{
    public static async Task RunAsync(string[] args)
    {
        ITemplateService templates = new RazorTemplateService(Path.Combine(AppContext.BaseDirectory, "Templates"));
        var mail = new WelcomeMail { Name = args.FirstOrDefault() ?? "Ayşe", Course = "BM101" };
        Console.WriteLine(await templates.ParseAsync("Welcome.cshtml", mail));
        await templates.LoadAsync(mail);
        Console.WriteLine(mail.Body);
    }
}

public class WelcomeMail
{
    public string Name { get; set; }
    public string Course { get; set; }

    [TemplateContent("Welcome.cshtml")]
    public string Body { get; set; }
}
