/*
 * Maps TermStats as a one-to-one extension of Term that shares the Term key.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class TermStatsConfiguration : IEntityTypeConfiguration<TermStats>
    {
        public void Configure(EntityTypeBuilder<TermStats> entity)
        {
            entity.HasKey(e => e.TermId)
                .HasName("PK_CalendarTermStats");

            // TermId comes from the owning Term, so it is never generated here. Because it is also
            // the key, each term has at most one stats row.
            entity.Property(e => e.TermId).ValueGeneratedNever();

            entity.HasOne(d => d.Term)
                .WithOne(p => p.TermStats)
                .HasForeignKey<TermStats>(d => d.TermId)
                .HasConstraintName("FK_CalendarTermStats_CalendarTerm");
        }
    }
}
