using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
        // Authorization:

        /// <summary>
        /// Get or sets a collection of <see cref="ApiResourceClaims" /> entities.
        /// </summary>
        public virtual DbSet<ApiResourceClaims> ApiResourceClaims { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ApiResourceProperties" /> entities.
        /// </summary>
        public virtual DbSet<ApiResourceProperties> ApiResourceProperties { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ApiResourceScopes" /> entities.
        /// </summary>
        public virtual DbSet<ApiResourceScopes> ApiResourceScopes { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ApiResourceSecrets" /> entities.
        /// </summary>
        public virtual DbSet<ApiResourceSecrets> ApiResourceSecrets { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ApiResources" /> entities.
        /// </summary>
        public virtual DbSet<ApiResources> ApiResources { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ApiScopeClaims" /> entities.
        /// </summary>
        public virtual DbSet<ApiScopeClaims> ApiScopeClaims { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ApiScopeProperties" /> entities.
        /// </summary>
        public virtual DbSet<ApiScopeProperties> ApiScopeProperties { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ApiScopes" /> entities.
        /// </summary>
        public virtual DbSet<ApiScopes> ApiScopes { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ClientClaims" /> entities.
        /// </summary>
        public virtual DbSet<ClientClaims> ClientClaims { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ClientCorsOrigins" /> entities.
        /// </summary>
        public virtual DbSet<ClientCorsOrigins> ClientCorsOrigins { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ClientGrantTypes" /> entities.
        /// </summary>
        public virtual DbSet<ClientGrantTypes> ClientGrantTypes { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ClientIdPRestrictions" /> entities.
        /// </summary>
        public virtual DbSet<ClientIdPRestrictions> ClientIdPRestrictions { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ClientPostLogoutRedirectUris" /> entities.
        /// </summary>
        public virtual DbSet<ClientPostLogoutRedirectUris> ClientPostLogoutRedirectUris { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ClientProperties" /> entities.
        /// </summary>
        public virtual DbSet<ClientProperties> ClientProperties { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ClientRedirectUris" /> entities.
        /// </summary>
        public virtual DbSet<ClientRedirectUris> ClientRedirectUris { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ClientScopes" /> entities.
        /// </summary>
        public virtual DbSet<ClientScopes> ClientScopes { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ClientSecrets" /> entities.
        /// </summary>
        public virtual DbSet<ClientSecrets> ClientSecrets { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Clients" /> entities.
        /// </summary>
        public virtual DbSet<Clients> Clients { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="DeviceCodes" /> entities.
        /// </summary>
        public virtual DbSet<DeviceCodes> DeviceCodes { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="IdentityResourceClaims" /> entities.
        /// </summary>
        public virtual DbSet<IdentityResourceClaims> IdentityResourceClaims { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="IdentityResourceProperties" /> entities.
        /// </summary>
        public virtual DbSet<IdentityResourceProperties> IdentityResourceProperties { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="IdentityResources" /> entities.
        /// </summary>
        public virtual DbSet<IdentityResources> IdentityResources { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="PersistedGrants" /> entities.
        /// </summary>
        public virtual DbSet<PersistedGrants> PersistedGrants { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="RoleClaims" /> entities.
        /// </summary>
        public virtual DbSet<RoleClaims> RoleClaims { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="User" /> entities.
        /// </summary>
        public virtual DbSet<User> User { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserClaims" /> entities.
        /// </summary>
        public virtual DbSet<UserClaims> UserClaims { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserDevice" /> entities.
        /// </summary>
        public virtual DbSet<UserDevice> UserDevice { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserLogins" /> entities.
        /// </summary>
        public virtual DbSet<UserLogins> UserLogins { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserTokens" /> entities.
        /// </summary>
        public virtual DbSet<UserTokens> UserTokens { get; set; }

    }
}
