/*
 * Maps ColorSet so that the database never generates ColorId; the code must set it before each
 * insert.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ColorSetConfiguration : IEntityTypeConfiguration<ColorSet>
    {
        public void Configure(EntityTypeBuilder<ColorSet> entity)
        {
            entity.Property(e => e.ColorId).ValueGeneratedNever();
        }
    }
}
