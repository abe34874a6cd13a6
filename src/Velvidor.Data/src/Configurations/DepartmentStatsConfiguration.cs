/*
 * Maps DepartmentStats as a one-to-one companion of Department, keyed by a DepartmentId that the
 * application supplies rather than the database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class DepartmentStatsConfiguration : IEntityTypeConfiguration<DepartmentStats>
    {
        public void Configure(EntityTypeBuilder<DepartmentStats> entity)
        {
            entity.Property(e => e.DepartmentId).ValueGeneratedNever();

            // The foreign key sits on DepartmentStats, so each Department has at most one stats
            // row.
            entity.HasOne(d => d.Department)
                .WithOne(p => p.DepartmentStats)
                .HasForeignKey<DepartmentStats>(d => d.DepartmentId)
                .HasConstraintName("FK_DepartmentStats_Department");
        }
    }
}
