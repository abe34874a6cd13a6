namespace Velvidor;

/// <summary>Marks a service that works for the current tenant (company) and user.</summary>
public interface ITenantService
{
}
