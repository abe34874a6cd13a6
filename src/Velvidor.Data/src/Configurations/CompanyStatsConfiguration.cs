/*
 * Configures CompanyStats as a one-to-one companion of Company through CompanyId, and has the
 * database fill ProfitTotal with 0 when an insert omits it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class CompanyStatsConfiguration : IEntityTypeConfiguration<CompanyStats>
    {
        public void Configure(EntityTypeBuilder<CompanyStats> entity)
        {
            // The caller must set CompanyId to an existing company's id, because the database
            // never generates it.
            entity.Property(e => e.CompanyId).ValueGeneratedNever();

            entity.Property(e => e.ProfitTotal).HasDefaultValueSql("((0))");

            entity.HasOne(d => d.Company)
                .WithOne(p => p.CompanyStats)
                .HasForeignKey<CompanyStats>(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CompanyStats_Company");
        }
    }
}
