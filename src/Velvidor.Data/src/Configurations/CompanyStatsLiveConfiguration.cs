/*
 * Configures CompanyStatsLive as a second one-to-one companion of Company, set up like
 * CompanyStats but with no column defaults.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class CompanyStatsLiveConfiguration : IEntityTypeConfiguration<CompanyStatsLive>
    {
        public void Configure(EntityTypeBuilder<CompanyStatsLive> entity)
        {
            entity.Property(e => e.CompanyId).ValueGeneratedNever();

            // With ClientSetNull, deleting a Company does not cascade in the database; EF Core
            // only clears the key on tracked rows.
            entity.HasOne(d => d.Company)
                .WithOne(p => p.CompanyStatsLive)
                .HasForeignKey<CompanyStatsLive>(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CompanyStatsLive_Company");
        }
    }
}
