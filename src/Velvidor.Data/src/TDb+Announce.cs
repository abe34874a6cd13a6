using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
         // Announces:

        /// <summary>
        /// Get or sets a collection of <see cref="Announce" /> entities.
        /// </summary>
        public virtual DbSet<Announce> Announce { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AnnounceFile2" /> entities.
        /// </summary>
        public virtual DbSet<AnnounceFile2> AnnounceFile2 { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AnnounceRead" /> entities.
        /// </summary>
        public virtual DbSet<AnnounceRead> AnnounceRead { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AnnounceTarget" /> entities.
        /// </summary>
        public virtual DbSet<AnnounceTarget> AnnounceTarget { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Team" /> entities.
        /// </summary>
        public virtual DbSet<Team> Team { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="TeamUser" /> entities.
        /// </summary>
        public virtual DbSet<TeamUser> TeamUser { get; set; }
    }
}
