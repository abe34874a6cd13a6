namespace Velvidor.AspNetCore.HealthChecks;

/// <summary>
/// Kinds of health check, each with a target list in VelvidorHealthChecksOptions.
/// </summary>
public enum HealthChecksType
{
    Sql,
    Redis,
    Mongo,
    Storage,
    Url,
    Smtp,
    Ssl,
    IdentityServer,
    VerifyWritePermission
}
