// Each example does a library caller's part: its name is the first argument.
var examples = new Dictionary<string, Func<string[], Task>>(StringComparer.OrdinalIgnoreCase)
{
    ["sync-pulls"] = Velvidor.Examples.Sync.SyncPulls.Run,
    ["sync-import"] = Velvidor.Examples.Sync.SyncImports.Run,
    ["sync-history"] = Velvidor.Examples.Sync.SyncHistory.Run,
    ["host"] = Velvidor.Examples.Host.ExampleHost.RunAsync,
    ["logging"] = Velvidor.Examples.Libraries.LoggingExample.RunAsync,
    ["excel"] = Velvidor.Examples.Libraries.ExcelExample.RunAsync,
    ["templates"] = Velvidor.Examples.Libraries.TemplateExample.RunAsync,
    ["campus"] = Velvidor.Examples.Campus.CampusExample.RunAsync,
    ["campus-web"] = Velvidor.Examples.Campus.CampusExample.ServeAsync,
};

// A missing or unknown first argument, matched case-insensitively, prints the example names and
// exits with code 1.
if (args.Length == 0 || !examples.TryGetValue(args[0], out var run))
{
    Console.WriteLine("examples: " + string.Join(", ", examples.Keys));
    return 1;
}
// The example receives the remaining arguments, so its args[0] is the second command-line
// argument, and the program exits with 0 once it completes.
await run(args.Skip(1).ToArray());
return 0;
