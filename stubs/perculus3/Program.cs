// Stand-in for the Perculus3 virtual classroom server, used for tests and tries (see Perculus3Stub.cs).
// Run: dotnet run --project stubs/perculus3 -- --urls http://127.0.0.1:5097 --UserName api-user --Password change-this --AccountId velvidor
Velvidor.Stubs.Perculus3.Perculus3Stub.Build(args).Run();
