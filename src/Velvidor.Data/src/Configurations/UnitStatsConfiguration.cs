/*
 * Stores one statistics row per unit, sharing the unit's id through a one-to-one link, plus a link
 * to a company.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class UnitStatsConfiguration : IEntityTypeConfiguration<UnitStats>
{
    public void Configure(EntityTypeBuilder<UnitStats> entity)
    {
        // The database never generates UnitId, so it must be set to an existing unit's id before
        // saving.
        entity.Property(e => e.UnitId).ValueGeneratedNever();

        entity.Property(e => e.CompanyId).HasDefaultValueSql("((1))");
       
        entity.HasOne(d => d.Company)
            .WithMany(p => p.UnitStats)
            .HasForeignKey(d => d.CompanyId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_UnitStats_Company");

        entity.HasOne(d => d.Unit)
            .WithOne(p => p.UnitStats)
            .HasForeignKey<UnitStats>(d => d.UnitId)
            .HasConstraintName("FK_UnitStats_Unit");
    }
}
