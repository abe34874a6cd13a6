using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
        // Dashboard:

        /// <summary>
        /// Get or sets a collection of <see cref="Notify" /> entities.
        /// </summary>
        public virtual DbSet<Notify> Notify { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserSimulate" /> entities.
        /// </summary>
        public virtual DbSet<UserSimulate> UserSimulate { get; set; }
    }
}
