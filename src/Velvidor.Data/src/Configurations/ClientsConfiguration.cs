/*
 * Maps Clients so that the database never generates Id; the code must assign each row's Id before
 * saving.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ClientsConfiguration : IEntityTypeConfiguration<Clients>
    {
        public void Configure(EntityTypeBuilder<Clients> entity)
        {
            entity.Property(e => e.Id).ValueGeneratedNever();
        }
    }
}
