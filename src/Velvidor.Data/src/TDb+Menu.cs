using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
        // Menu:

        /// <summary>
        /// Get or sets a collection of <see cref="Host" /> entities.
        /// </summary>
        public virtual DbSet<Host> Host { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Login" /> entities.
        /// </summary>
        public virtual DbSet<Login> Login { get; set; }
    }
}
