/*
 * Maps the rows that link an announcement to a stored file. The server stamps CDate when EF leaves
 * it at its CLR default. Both links use ClientSetNull, so the database blocks deleting an
 * announcement or file that is still referenced.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AnnounceFile2Configuration : IEntityTypeConfiguration<AnnounceFile2>
    {
        public void Configure(EntityTypeBuilder<AnnounceFile2> entity)
        {
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.HasOne(d => d.Announce).WithMany(p => p.AnnounceFile2)
                .HasForeignKey(d => d.AnnounceId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AnnounceFile2_Announce");

            entity.HasOne(d => d.File).WithMany(p => p.AnnounceFile2)
                .HasForeignKey(d => d.FileId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AnnounceFile2_StorageFile");
        }
    }
}
