namespace Velvidor.AspNetCore.SignalR;

/// <summary>The hubs (paths without '/') whose clients may send their bearer token as the "access_token" query value.</summary>
public class JwtHubsOptions
{
    public ICollection<string> Hubs { get; } = new List<string>();
}
