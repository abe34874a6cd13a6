// Stand-in for a MongoDB server: `dotnet run --project stubs/mongo -- [port]` listens on 127.0.0.1 (default 27017).
using Velvidor.Stubs.Mongo;

var port = args.Length > 0 ? int.Parse(args[^1]) : 27017;
using var stub = MongoStub.Start(port);
Console.WriteLine($"Mongo stand-in listening on 127.0.0.1:{stub.Port}");
await Task.Delay(Timeout.Infinite);
