using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Velvidor.DependencyInjection;

namespace Velvidor.Security;

/// <summary>The client program that called (its OAuth client), when the request carries one.</summary>
public interface ICurrentClient
{
    string Id { get; }
    string Name { get; }
}

/// <summary>Reads the client from the "client_id" and "client_name" claims of the current request.</summary>
public class CurrentClient(IHttpContextAccessor accessor = null) : ICurrentClient, IScopedDependency
{
    private ClaimsPrincipal Principal => accessor?.HttpContext?.User;

    public string Id => Principal?.FindFirst("client_id")?.Value;

    public string Name => Principal?.FindFirst("client_name")?.Value ?? Id;
}
