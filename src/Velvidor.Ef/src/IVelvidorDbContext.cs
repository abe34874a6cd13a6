/*
 * Adds the current tenant and the current user to IDbContext.
 */
using Velvidor.Tenancy;
using Velvidor.Security;

namespace Velvidor;

public interface IVelvidorDbContext : IDbContext
{
    public ICurrentTenant CurrentTenant { get; }
    
    public ICurrentUser CurrentUser { get; }
}
