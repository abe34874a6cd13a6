using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
        // Link:

        /// <summary>
        /// Get or sets a collection of <see cref="Ldap" /> entities.
        /// </summary>
        public virtual DbSet<Ldap> Ldap { get; set; }
    }
}
