// Stand-in for the OpenID Connect sign-in service of the web apps (see OidcStub.cs); its users and clients are in oidc.json.
// Run: dotnet dev-certs https --trust; dotnet run --project stubs/oidc -- --urls https://127.0.0.1:5001
Velvidor.Stubs.Oidc.OidcStub.Build(args).Run();
