namespace Velvidor.AspNetCore.HealthChecks;

/// <summary>
/// Settings for a health UI endpoint; nothing shown here reads them.
/// </summary>
public class HealthChecksEndpoint
{
    /// <summary>
    /// Disable health ui
    /// </summary>
    public bool Disabled { get; set; }

    /// <summary>
    /// The Health UI page title.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// The Health API endpoint added for the self health checks
    /// </summary>
    public string Url { get; set; }
}
