/*
 * Maps TermWeekStats as a one-to-one companion of TermWeek, keyed by the week id.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class TermWeekStatsConfiguration : IEntityTypeConfiguration<TermWeekStats>
    {
        public void Configure(EntityTypeBuilder<TermWeekStats> entity)
        {
            entity.HasKey(e => e.WeekId)
                .HasName("PK_TermWeekStats_1");

            // WeekId comes from the TermWeek row and is also the foreign key, so each week has at
            // most one stats row.
            entity.Property(e => e.WeekId).ValueGeneratedNever();

            entity.HasOne(d => d.Week)
                .WithOne(p => p.TermWeekStats)
                .HasForeignKey<TermWeekStats>(d => d.WeekId)
                .HasConstraintName("FK_TermWeekStats_TermWeek");
        }
    }
}
