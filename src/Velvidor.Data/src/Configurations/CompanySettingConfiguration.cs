/*
 * Configures the Entity Framework Core mapping of CompanySetting, one row per setting of a
 * Company.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class CompanySettingConfiguration : IEntityTypeConfiguration<CompanySetting>
    {
        public void Configure(EntityTypeBuilder<CompanySetting> entity)
        {
            // A repeated company, group and setting key triple violates this key, so changing a
            // setting means updating its existing row.
            entity.HasKey(e => new { e.CompanyId, e.GroupKey, e.SettingKey });

            entity.Property(e => e.SettingType).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company)
                .WithMany(p => p.CompanySetting)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CompanySetting_Company");
        }
    }
}
