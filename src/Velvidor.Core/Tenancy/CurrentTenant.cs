using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Velvidor.DependencyInjection;

namespace Velvidor.Tenancy;

/// <summary>The tenant of the current request; null Id is the host.</summary>
public interface ICurrentTenant
{
    int? Id { get; }
    string Name { get; }
}

/// <summary>Reads the tenant from the claims of the signed-in user of the current request.</summary>
public class CurrentTenant(IHttpContextAccessor accessor = null) : ICurrentTenant, IScopedDependency
{
    private ClaimsPrincipal Principal => accessor?.HttpContext?.User;

    public int? Id => int.TryParse(Principal?.FindFirst("tenantid")?.Value, out var id) ? id : null;

    public string Name => Principal?.FindFirst("tenantname")?.Value;
}
