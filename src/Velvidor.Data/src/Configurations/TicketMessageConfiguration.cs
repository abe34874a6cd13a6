/*
 * Links each ticket message to a ticket and a user, both with ClientSetNull, so removing either
 * one sets the key to null on loaded messages rather than cascading in the database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class TicketMessageConfiguration : IEntityTypeConfiguration<TicketMessage>
{
    public void Configure(EntityTypeBuilder<TicketMessage> entity)
    {
        entity.HasOne(d => d.Ticket)
            .WithMany(p => p.TicketMessage)
            .HasForeignKey(d => d.TicketId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_TicketMessage_Ticket");

        entity.HasOne(d => d.User)
            .WithMany(p => p.TicketMessage)
            .HasForeignKey(d => d.UserId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_TicketMessage_User");
    }
}
