using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Velvidor.DependencyInjection;

namespace Velvidor.Security;

/// <summary>The signed-in user of the current request; null Id when there is none.</summary>
public interface ICurrentUser
{
    int? Id { get; }
    string UserName { get; }
    string FullName { get; }
}

/// <summary>Reads the user from the claims of the current request (JWT or cookie sign-in).</summary>
public class CurrentUser(IHttpContextAccessor accessor = null) : ICurrentUser, IScopedDependency
{
    private ClaimsPrincipal Principal => accessor?.HttpContext?.User;

    private string Claim(params string[] types)
        => types.Select(t => Principal?.FindFirst(t)?.Value).FirstOrDefault(v => !string.IsNullOrEmpty(v));

    public int? Id => int.TryParse(Claim(ClaimTypes.NameIdentifier, "sub"), out var id) ? id : null;

    public string UserName => Claim(ClaimTypes.Name, "preferred_username", "name");

    public string FullName => Claim(ClaimTypes.GivenName, "given_name") is { } given
        ? $"{given} {Claim(ClaimTypes.Surname, "family_name")}".Trim() : Claim("name") ?? UserName;
}
