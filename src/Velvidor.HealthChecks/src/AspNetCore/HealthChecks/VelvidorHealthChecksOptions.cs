/*
 * Holds an on/off switch that is off by default, an optional title and one target list for each
 * kind of check. Every list starts empty, so a kind left unconfigured yields no entries instead of
 * null.
 */
namespace Velvidor.AspNetCore.HealthChecks;

public class VelvidorHealthChecksOptions
{
    public bool IsEnabled { get; set; } = default;
    public string? Title { get; set; }
    public List<HealthChecksItem> SqlServer { get; set; } = [];
    public List<HealthChecksItem> Redis { get; set; } = [];
    public List<HealthChecksItem> Mongo { get; set; } = [];
    public List<HealthChecksItem> Storage { get; set; } = [];
    public List<HealthChecksItem> Url { get; set; } = [];
    public List<HealthChecksItem> Ssl { get; set; } = [];
    public List<HealthChecksItem> Smtp { get; set; } = [];
    public List<HealthChecksItem> IdentityServer { get; set; } = [];
    public List<HealthChecksItem> VerifyWritePermission { get; set; } = [];
}
