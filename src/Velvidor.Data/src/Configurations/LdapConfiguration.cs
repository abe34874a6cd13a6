/*
 * Configures Ldap rows: Enable defaults to 1 in the database, and each row belongs to a company.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class LdapConfiguration : IEntityTypeConfiguration<Ldap>
    {
        public void Configure(EntityTypeBuilder<Ldap> entity)
        {
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            // With ClientSetNull, EF nulls CompanyId only on tracked rows, and the database
            // constraint does not cascade.
            entity.HasOne(d => d.Company)
                .WithMany(p => p.Ldap)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Ldap_Company");
        }
    }
}
