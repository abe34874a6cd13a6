using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
         // Support:

        /// <summary>
        /// Get or sets a collection of <see cref="Ticket" /> entities.
        /// </summary>
        public virtual DbSet<Ticket> Ticket { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="TicketAction" /> entities.
        /// </summary>
        public virtual DbSet<TicketAction> TicketAction { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="TicketFile" /> entities.
        /// </summary>
        public virtual DbSet<TicketFile> TicketFile { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="TicketMessage" /> entities.
        /// </summary>
        public virtual DbSet<TicketMessage> TicketMessage { get; set; }
    }
}
