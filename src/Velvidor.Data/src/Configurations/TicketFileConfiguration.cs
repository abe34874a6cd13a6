/*
 * Ties each ticket file row to a stored file, a ticket message and a ticket.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class TicketFileConfiguration : IEntityTypeConfiguration<TicketFile>
{
    public void Configure(EntityTypeBuilder<TicketFile> entity)
    {
        // ClientSetNull only nulls the key on entities the context has loaded, so untracked rows
        // that still reference a deleted file or ticket make the database delete fail.
        entity.HasOne(d => d.File)
            .WithMany(p => p.TicketFile)
            .HasForeignKey(d => d.FileId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_TicketFile_StorageFile");

        entity.HasOne(d => d.Message)
            .WithMany(p => p.TicketFile)
            .HasForeignKey(d => d.MessageId)
            .HasConstraintName("FK_TicketFile_TicketMessage");

        entity.HasOne(d => d.Ticket)
            .WithMany(p => p.TicketFile)
            .HasForeignKey(d => d.TicketId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_TicketFile_Ticket");
    }
}
