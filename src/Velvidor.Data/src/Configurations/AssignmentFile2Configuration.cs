/*
 * Maps AssignmentFile2, which belongs to one Assignment and pairs one-to-one with a storage File
 * through FileId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentFile2Configuration : IEntityTypeConfiguration<AssignmentFile2>
    {
        public void Configure(EntityTypeBuilder<AssignmentFile2> entity)
        {
            // The database never generates FileId, so the code must set it to an existing File's
            // id before saving.
            entity.Property(e => e.FileId).ValueGeneratedNever();

            entity.HasOne(d => d.Assignment)
                .WithMany(p => p.AssignmentFile2)
                .HasForeignKey(d => d.AssignmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentFile2_Assignment");

            // WithOne with HasForeignKey<AssignmentFile2> makes this entity the dependent side, so
            // each File can be referenced by at most one AssignmentFile2.
            entity.HasOne(d => d.File)
                .WithOne(p => p.AssignmentFile2)
                .HasForeignKey<AssignmentFile2>(d => d.FileId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentFile2_StorageFile");
        }
    }
}
