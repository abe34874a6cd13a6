using System.Collections.Generic;

namespace Velvidor.AspNetCore.HealthChecks;

/// <summary>
/// Groups health check items under one check type.
/// </summary>
public class HealthChecksGroup
{
    /// <summary>
    /// The Health Checks Type
    /// </summary>
    public HealthChecksType Type { get; set; }

    /// <summary>
    /// The Health Checks Items
    /// </summary>
    public List<HealthChecksItem> Items { get; set; }
}
