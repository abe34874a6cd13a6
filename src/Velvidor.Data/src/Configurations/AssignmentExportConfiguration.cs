/*
 * Maps AssignmentExport's two links: many exports can point at one Assignment and many at one
 * storage File, each under a fixed constraint name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentExportConfiguration : IEntityTypeConfiguration<AssignmentExport>
    {
        public void Configure(EntityTypeBuilder<AssignmentExport> entity)
        {
            entity.HasOne(d => d.Assignment)
                .WithMany(p => p.AssignmentExport)
                .HasForeignKey(d => d.AssignmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentExport_Assignment");

            // No OnDelete is set here, so EF Core's default delete behavior applies, and that
            // default depends on whether FileId is required.
            entity.HasOne(d => d.File)
                .WithMany(p => p.AssignmentExport)
                .HasForeignKey(d => d.FileId)
                .HasConstraintName("FK_AssignmentExport_StorageFile");
        }
    }
}
