using Velvidor.Campus.Sync;
using Velvidor.Extensions.IE;

namespace Velvidor.Examples.Libraries;

/// <summary>
/// Excel (025): a student list exported to a workbook, then imported back into its row model
/// (UserIV) with each row checked (the third has no Ad, so the import marks it invalid). Usage: excel [file.xlsx]
/// </summary>
public static class ExcelExample
{
    public static Task RunAsync(string[] args)
    {
        var file = args.FirstOrDefault() ?? Path.Combine(Path.GetTempPath(), "velvidor-students.xlsx");
        var students = new List<UserIV>
        {
            new() { Roles = "4", UName = "ali.veli", Name = "Ali", Surname = "Veli", StudentNo = "2025001", Email2 = "ali@velvidor.local", GenderName = "Erkek" },
            new() { Roles = "4", UName = "ayse.kaya", Name = "Ayşe", Surname = "Kaya", StudentNo = "2025002", Email2 = "ayse@velvidor.local", GenderName = "Kadın" },
            new() { Roles = "4", UName = "can.demir", Surname = "Demir", StudentNo = "2025003", Email2 = "can@velvidor.local", GenderName = "Erkek" },
        };
        var export = new EPPlusExportService().ExcelExport(file, "Students", students);
        Console.WriteLine($"export: {export.IsSuccess} {export.Message} {export.Exception?.Message} -> {file}");
        var import = new EPPlusImportService().Import<UserIV>(file, 2, 1);
        Console.WriteLine($"import: loaded {import.Loaded}, {import.Items.Count} rows");
        foreach (var row in import.Items)
            Console.WriteLine($"  {row.StudentNo} {row.Name} {row.Surname} {row.Email2} {row.Valid} {string.Join(" ", row.ValidMessages.Select(m => m.Message))}");
        return Task.CompletedTask;
    }
}
