/*
 * Maps TermWeek with defaults of 1 for its score flag, its week bounds and its week of the year,
 * and links each week to a term.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class TermWeekConfiguration : IEntityTypeConfiguration<TermWeek>
    {
        public void Configure(EntityTypeBuilder<TermWeek> entity)
        {
            entity.Property(e => e.ScoreEnable).HasDefaultValueSql("((1))");

            // WeekStart, WeekEnd and WeekOfYear all default to 1 in the database, so a row
            // inserted without them gets 1 in each.
            entity.Property(e => e.WeekEnd).HasDefaultValueSql("((1))");

            entity.Property(e => e.WeekOfYear).HasDefaultValueSql("((1))");

            entity.Property(e => e.WeekStart).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.TermNavigation)
                .WithMany(p => p.TermWeek)
                .HasForeignKey(d => d.TermId)
                .HasConstraintName("FK_TermWeek_Term");
        }
    }
}
