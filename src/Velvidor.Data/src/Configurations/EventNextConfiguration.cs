/*
 * Gives EventNext a composite primary key ordered UserId, EventType, EventId, allowing one row per
 * user for each event of each type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class EventNextConfiguration : IEntityTypeConfiguration<EventNext>
    {

        #region Public Methods
        public void Configure(EntityTypeBuilder<EventNext> entity)
        {
            entity.HasKey(e => new { e.UserId, e.EventType, e.EventId });
        }

        #endregion

    }
}
