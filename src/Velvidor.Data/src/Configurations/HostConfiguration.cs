/*
 * Configures how EF Core stores Host rows: each is keyed by its host name and points to a company.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class HostConfiguration : IEntityTypeConfiguration<Host>
    {
        public void Configure(EntityTypeBuilder<Host> entity)
        {
            // A second host with the same name violates PK_CompanyHosts.
            entity.HasKey(e => e.HostName)
                .HasName("PK_CompanyHosts");

            // With ClientSetNull, EF nulls CompanyId only on tracked hosts when their company is
            // deleted, and the database constraint does not cascade.
            entity.HasOne(d => d.Company)
                .WithMany(p => p.HostNavigation)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CompanyHosts_Company");
        }
    }
}
