/*
 * Maps CalType so that the database never generates CalTypeId; the code must set each row's id.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class CalTypeConfiguration : IEntityTypeConfiguration<CalType>
    {
        public void Configure(EntityTypeBuilder<CalType> entity)
        {
            entity.Property(e => e.CalTypeId).ValueGeneratedNever();
        }
    }
}
