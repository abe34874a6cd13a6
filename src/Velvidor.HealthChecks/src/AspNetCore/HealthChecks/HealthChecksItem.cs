/*
 * Holds one configured health-check entry: the registration methods skip entries marked Disabled,
 * take the target from ConnectionName through configuration when that is set and otherwise from
 * ConnectionString, and pass Name, FailureStatus and Tags to each registered check.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Velvidor.AspNetCore.HealthChecks;

public class HealthChecksItem
{
    public string? Name { get; set; }

    /// <summary>
    /// Only the SQL Server registration reads this, and it overwrites an empty value with "SELECT
    /// 1;" before registering.
    /// </summary>
    public string? HealthQuery { get; set; }

    public HealthStatus FailureStatus { get; set; } = HealthStatus.Unhealthy;

    public string[]? Tags { get; set; }

    /// <summary>
    /// Target connection string key
    /// </summary>
    public string? ConnectionName { get; set; }

    /// <summary>
    /// Target connection string
    /// </summary>
    public string? ConnectionString { get; set; }

    public bool Disabled { get; set; }

    public string? Value { get; set; }
    
    public string? ValueDegraded { get; set; }
    
    public string? ValueUnhealthy { get; set; }
}
