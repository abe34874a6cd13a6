/*
 * Gives EventAttempt a composite primary key of UserId, EventId and EventType, so each user has at
 * most one row per event and type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class EventAttemptConfiguration : IEntityTypeConfiguration<EventAttempt>
    {

        #region Public Methods
        public void Configure(EntityTypeBuilder<EventAttempt> entity)
        {
            entity.HasKey(e => new { e.UserId, e.EventId, e.EventType });
        }

        #endregion

    }
}
