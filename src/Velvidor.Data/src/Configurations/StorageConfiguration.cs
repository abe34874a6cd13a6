/*
 * Marks the Storage key as never generated, so code must set StorageId before it inserts a row.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class StorageConfiguration : IEntityTypeConfiguration<Storage>
    {
        public void Configure(EntityTypeBuilder<Storage> entity)
        {
            entity.Property(e => e.StorageId).ValueGeneratedNever();
        }
    }
}
