using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
        /// <summary>
        /// Get or sets a collection of <see cref="Package" /> entities.
        /// </summary>
        public virtual DbSet<Package> Package { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Sco" /> entities.
        /// </summary>
        public virtual DbSet<Sco> Sco { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Storage" /> entities.
        /// </summary>
        public virtual DbSet<Storage> Storage { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="StorageFile" /> entities.
        /// </summary>
        public virtual DbSet<StorageFile> StorageFile { get; set; }
    }
}
