// Stand-in for the university systems of the campus sync: `dotnet run --project stubs/sis -- [data.json] [port]`
// listens on 127.0.0.1 (default 5104) and answers every system's calls from the data file (default: its sis.json).
using Velvidor.Stubs.Sis;

var port = args.Length > 1 ? int.Parse(args[1]) : 5104;
await using var stub = SisStub.Start(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "sis.json"), port);
Console.WriteLine($"University systems stand-in listening on {stub.Url}");
await stub.WaitForShutdownAsync();
