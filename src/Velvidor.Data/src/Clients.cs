/*
 * Maps an identity client to Identity.Clients and acts as the principal for the nine Client*
 * tables. Each of those tables points back through its int ClientId and its Client navigation. The
 * constructor fills every collection with an empty HashSet, so code can add child rows to a new
 * client before it is saved without checking for null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Clients", Schema = "Identity")]
    public class Clients
    {
        public Clients()
        {
            ClientClaims = new HashSet<ClientClaims>();
            ClientCorsOrigins = new HashSet<ClientCorsOrigins>();
            ClientGrantTypes = new HashSet<ClientGrantTypes>();
            ClientIdPRestrictions = new HashSet<ClientIdPRestrictions>();
            ClientPostLogoutRedirectUris = new HashSet<ClientPostLogoutRedirectUris>();
            ClientProperties = new HashSet<ClientProperties>();
            ClientRedirectUris = new HashSet<ClientRedirectUris>();
            ClientScopes = new HashSet<ClientScopes>();
            ClientSecrets = new HashSet<ClientSecrets>();
        }

        [Key]
        public int Id { get; set; }
        /// <summary>
        /// A string identifier column, separate from the int Id that child rows use as their
        /// foreign key.
        /// </summary>
        public string ClientId { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// Virtual, so EF Core lazy-loading proxies can override these navigations if proxies are
        /// enabled.
        /// </summary>
        public virtual ICollection<ClientClaims> ClientClaims { get; set; }
        public virtual ICollection<ClientCorsOrigins> ClientCorsOrigins { get; set; }
        public virtual ICollection<ClientGrantTypes> ClientGrantTypes { get; set; }
        public virtual ICollection<ClientIdPRestrictions> ClientIdPRestrictions { get; set; }
        public virtual ICollection<ClientPostLogoutRedirectUris> ClientPostLogoutRedirectUris { get; set; }
        public virtual ICollection<ClientProperties> ClientProperties { get; set; }
        public virtual ICollection<ClientRedirectUris> ClientRedirectUris { get; set; }
        public virtual ICollection<ClientScopes> ClientScopes { get; set; }
        public virtual ICollection<ClientSecrets> ClientSecrets { get; set; }
    }
}
