/*
 * Links each TicketAction to its Ticket. With no OnDelete set, EF's convention picks the delete
 * behavior from whether TicketId is nullable.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class TicketActionConfiguration : IEntityTypeConfiguration<TicketAction>
    {
        public void Configure(EntityTypeBuilder<TicketAction> entity)
        {
            entity.HasOne(d => d.Ticket)
                .WithMany(p => p.TicketAction)
                .HasForeignKey(d => d.TicketId)
                .HasConstraintName("FK_TicketAction_Ticket");
        }
    }
}
