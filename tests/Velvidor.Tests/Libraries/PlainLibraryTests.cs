/*
 * Runs the example programs of the plain libraries and checks what they leave behind: the log
 * file, the Excel workbook read back through the import service, rendered Razor templates, and a
 * chart page served by the shared host. The examples assembly is reached only through its extern
 * alias, hence the examples:: qualifier.
 */
extern alias examples;
using System.Text.Json.Nodes;
using examples::Velvidor.Examples.Libraries;
using Velvidor.Campus.Sync;
using Velvidor.Extensions.IE;
using Velvidor.Extensions.Template;

namespace Velvidor.Tests.Libraries;

/// <summary>The plain libraries through their examples: logging and telemetry, Excel, templates and the chart view.</summary>
[Collection(nameof(ExampleHostCollection))]
public class PlainLibraryTests(ExampleHostFixture host)
{
    [Fact]
    public async Task InitSerilog_writes_telemetry_events_with_its_enrichers()
    {
        var file = Path.Combine(host.Folder, "logs", "log.json");
        // The command-line key redirects the first Serilog sink's path into the host folder.
        await LoggingExample.RunAsync([$"--Serilog:WriteTo:0:Args:path={file}"]);
        // The file holds one JSON event per line, with @mt for the message template, @l for the
        // level and @x for the exception.
        var events = File.ReadAllLines(file).Select(l => JsonNode.Parse(l)).ToList();
        var started = events.Single(e => (string)e["@mt"] == "example.started:logging");
        Assert.Equal(Environment.MachineName, (string)started["MachineName"]);
        Assert.Contains(events, e => (string)e["@mt"] == "example.values:{course:BM101}{students:2}");
        var track = events.Single(e => (string)e["@mt"] == "example.failed:{Exception --> example failure");
        Assert.Equal("Error", (string)track["@l"]);
        Assert.StartsWith("System.InvalidOperationException: example failure", (string)track["@x"]);
    }

    [Fact]
    public async Task Excel_export_is_imported_back_into_its_row_model_and_a_row_without_Ad_is_invalid()
    {
        var file = Path.Combine(host.Folder, "students.xlsx");
        await ExcelExample.RunAsync([file]);
        var import = new EPPlusImportService().Import<UserIV>(file, 2, 1);
        // The third row has an empty Name, so Valid is false and it carries one message; valid
        // rows end in a space because their message list is empty.
        Assert.Equal(["2025001 Ali Veli True ", "2025002 Ayşe Kaya True ", "2025003  Demir False Ad alanı boş olamaz !"],
            import.Items.Select(u => $"{u.StudentNo} {u.Name} {u.Surname} {u.Valid} {string.Join(" ", u.ValidMessages.Select(m => m.Message))}"));
    }

    [Fact]
    public async Task Razor_template_renders_by_path_and_into_the_marked_property()
    {
        ITemplateService templates = new RazorTemplateService(Path.Combine(AppContext.BaseDirectory, "Templates"));
        var mail = new WelcomeMail { Name = "Deniz", Course = "BM101" };
        // Trim drops the whitespace around the rendered markup.
        Assert.Equal("<p>Merhaba Deniz, BM101 dersine kaydınız yapıldı.</p>", (await templates.ParseAsync("Welcome.cshtml", mail)).Trim());
        // LoadAsync renders into the model itself, filling Body.
        Assert.True(await templates.LoadAsync(mail));
        Assert.Contains("Merhaba Deniz", mail.Body);
    }

    [Fact]
    public async Task Pie_model_renders_through_the_view_it_names()
    {
        var page = await host.Client.GetStringAsync("/charts/pie");
        Assert.Contains("<div id=\"attendance\" class=\"chart chart-pie\" style=\"width:400px;height:140px\"", page);
        // The chart data sits HTML-encoded inside the page, hence &quot; before the value.
        Assert.Contains("Data&quot;:18", page);
    }
}
