/*
 * Maps the CourseStats entity for Entity Framework Core. The course id comes from the application,
 * and the company and unit ids get a database default of 1. Each row points at exactly one Course
 * and shares its Company and Unit with other stats rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class CourseStatsConfiguration : IEntityTypeConfiguration<CourseStats>
    {
        public void Configure(EntityTypeBuilder<CourseStats> entity)
        {
            entity.Property(e => e.CourseId).ValueGeneratedNever();

            entity.Property(e => e.CompanyId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UnitId).HasDefaultValueSql("((1))");

            // ClientSetNull clears CompanyId only on tracked entities when a Company is deleted.
            // The database constraint itself takes no action.
            entity.HasOne(d => d.Company)
                .WithMany(p => p.CourseStats)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CourseStats_Company");

            // The foreign key sits on CourseStats, so a Course has at most one stats row; with no
            // OnDelete given, EF Core's default rule for this link applies.
            entity.HasOne(d => d.Course)
                .WithOne(p => p.CourseStats)
                .HasForeignKey<CourseStats>(d => d.CourseId)
                .HasConstraintName("FK_CourseStats_Course");

            entity.HasOne(d => d.Unit)
                .WithMany(p => p.CourseStats)
                .HasForeignKey(d => d.UnitId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CourseStats_Unit");
        }
    }
}
