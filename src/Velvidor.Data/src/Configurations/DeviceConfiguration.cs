/*
 * Links each Device to a Company for Entity Framework Core. Deleting a Company clears CompanyId
 * only on tracked devices and leaves the database constraint with no action.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class DeviceConfiguration : IEntityTypeConfiguration<Device>
    {
        public void Configure(EntityTypeBuilder<Device> entity)
        {
            entity.HasOne(d => d.Company)
                .WithMany(p => p.Device)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Device_Company");
        }
    }
}
