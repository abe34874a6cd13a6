// Stand-in for BigBlueButton's HTTP API, used for tests and tries (see BbbStub.cs).
// Run: dotnet run --project stubs/bbb -- --urls http://127.0.0.1:5099 --Secret xyz [--Files /var/bigbluebutton]
Velvidor.Stubs.Bbb.BbbStub.Build(args).Run();
