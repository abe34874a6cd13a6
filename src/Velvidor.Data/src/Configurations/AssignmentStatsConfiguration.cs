/*
 * Maps AssignmentStats as a one-to-one companion of an Assignment, linked through AssignmentId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentStatsConfiguration : IEntityTypeConfiguration<AssignmentStats>
    {
        public void Configure(EntityTypeBuilder<AssignmentStats> entity)
        {
            // The database never generates AssignmentId, so the code must set it to an existing
            // Assignment's id before the stats row is saved.
            entity.Property(e => e.AssignmentId).ValueGeneratedNever();

            entity.HasOne(d => d.Assignment)
                .WithOne(p => p.AssignmentStats)
                .HasForeignKey<AssignmentStats>(d => d.AssignmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentStats_AssignmentItem");
        }
    }
}
