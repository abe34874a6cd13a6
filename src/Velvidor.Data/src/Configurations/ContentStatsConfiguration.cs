/*
 * Maps ContentStats as one row per content item, keyed by ContentId, which is also its foreign key
 * to Content and is never generated.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentStatsConfiguration : IEntityTypeConfiguration<ContentStats>
    {
        public void Configure(EntityTypeBuilder<ContentStats> entity)
        {
            entity.HasKey(e => e.ContentId)
                .HasName("PK_SourceStats");

            entity.Property(e => e.ContentId).ValueGeneratedNever();

            // No OnDelete and a non-null key make this required, so EF Core cascades and removes
            // the stats row with its content.
            entity.HasOne(d => d.Content)
                .WithOne(p => p.ContentStats)
                .HasForeignKey<ContentStats>(d => d.ContentId)
                .HasConstraintName("FK_ContentStats_Content");
        }
    }
}
