using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("Clients", Schema = "Identity")]
public class Clients
{
    [Key] public int Id { get; set; }
    public string ClientId { get; set; }
    public string ClientName { get; set; }
    public virtual ICollection<ClientClaims> ClientClaims { get; set; } = new HashSet<ClientClaims>();
    public virtual ICollection<ClientCorsOrigins> ClientCorsOrigins { get; set; } = new HashSet<ClientCorsOrigins>();
    public virtual ICollection<ClientGrantTypes> ClientGrantTypes { get; set; } = new HashSet<ClientGrantTypes>();
    public virtual ICollection<ClientIdPRestrictions> ClientIdPRestrictions { get; set; } = new HashSet<ClientIdPRestrictions>();
    public virtual ICollection<ClientPostLogoutRedirectUris> ClientPostLogoutRedirectUris { get; set; } = new HashSet<ClientPostLogoutRedirectUris>();
    public virtual ICollection<ClientProperties> ClientProperties { get; set; } = new HashSet<ClientProperties>();
    public virtual ICollection<ClientRedirectUris> ClientRedirectUris { get; set; } = new HashSet<ClientRedirectUris>();
    public virtual ICollection<ClientScopes> ClientScopes { get; set; } = new HashSet<ClientScopes>();
    public virtual ICollection<ClientSecrets> ClientSecrets { get; set; } = new HashSet<ClientSecrets>();
}
