using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
        // Mail:

        /// <summary>
        /// Get or sets a collection of <see cref="MailTemplate" /> entities.
        /// </summary>
        public virtual DbSet<MailTemplate> MailTemplate { get; set; }
    }
}
