/*
 * Maps announcement targets keyed by announcement, target and target type, so a target id appears
 * at most once per type for each announcement. The announce link uses ClientSetNull.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AnnounceTargetConfiguration : IEntityTypeConfiguration<AnnounceTarget>
    {
        public void Configure(EntityTypeBuilder<AnnounceTarget> entity)
        {
            entity.HasKey(e => new { e.AnnounceId, e.TargetId, e.TargetType });
            entity.HasOne(d => d.Announce).WithMany(p => p.AnnounceTarget)
                .HasForeignKey(d => d.AnnounceId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AnnounceTarget_Announce");
        }
    }
}
