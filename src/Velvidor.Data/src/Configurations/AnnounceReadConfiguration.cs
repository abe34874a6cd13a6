/*
 * Tracks reads per user and announcement. The composite key allows one row per pair, two indexes
 * cover the read columns, and ReadDate and LastRead default to the server time.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AnnounceReadConfiguration : IEntityTypeConfiguration<AnnounceRead>
    {
        public void Configure(EntityTypeBuilder<AnnounceRead> entity)
        {
            entity.HasKey(e => new { e.AnnounceId, e.UserId });

            entity.HasIndex(e => new { e.AnnounceId, e.UserId, e.ReadDate, e.ReadCount, e.LastRead }, "NonClusteredIndex-20191104-185106")
                .HasFillFactor(90);

            // This index leads with ReadDate, so filters on read dates alone can seek on it.
            entity.HasIndex(e => new { e.ReadDate, e.ReadCount, e.LastRead }, "NonClusteredIndex-20191104-185248")
                .HasFillFactor(90);

            entity.Property(e => e.LastRead).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.ReadDate).HasDefaultValueSql("(getdate())");

            // AnnounceId is part of the key and cannot be null, so EF treats this link as required
            // and cascades by convention. Deleting an announcement removes its read rows.
            entity.HasOne(d => d.Announce).WithMany(p => p.AnnounceRead)
                .HasForeignKey(d => d.AnnounceId)
                .HasConstraintName("FK_AnnounceRead_Announce");

            entity.HasOne(d => d.User).WithMany(p => p.AnnounceRead)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AnnounceRead_User");
        }
    }
}
