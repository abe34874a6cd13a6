/*
 * Gives EventPast a composite primary key ordered UserId, EventType, EventId, so each user holds
 * one row per event and type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class EventPastConfiguration : IEntityTypeConfiguration<EventPast>
    {

        #region Public Methods
        public void Configure(EntityTypeBuilder<EventPast> entity)
        {
            entity.HasKey(e => new { e.UserId, e.EventType, e.EventId });
        }

        #endregion

    }
}
