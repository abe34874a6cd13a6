namespace Velvidor;

/// <summary>What the AspNetCore module switches on, from the "AspNetCore" section (expirations in days).</summary>
public class VelvidorAspNetCoreOptions
{
    public bool UseSession { get; set; }
    public bool UseAntiforgery { get; set; }
    public bool UseCorrelationId { get; set; }
    public bool UseSecurityHeaders { get; set; }
    public bool UseApiExplorer { get; set; }
    public bool UseCors { get; set; }
    public string CookieName { get; set; }
    public double AntiforgerExpiration { get; set; }
    public double SessionExpiration { get; set; }
    public VelvidorCorsOptions Cors { get; set; }
}

/// <summary>The CORS policy: allowed origins, headers the browser may read, and the policy's name.</summary>
public class VelvidorCorsOptions
{
    public IEnumerable<string> Origins { get; set; } = [];
    public string[] ExposedHeaders { get; set; } = [];
    public string PolicyName { get; set; }
}
