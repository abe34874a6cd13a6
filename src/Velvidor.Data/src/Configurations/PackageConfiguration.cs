/*
 * Gives Package's Scoring and Tracking columns a database default of 1, applied when EF leaves
 * them out of an insert.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class PackageConfiguration : IEntityTypeConfiguration<Package>
    {
        public void Configure(EntityTypeBuilder<Package> entity)
        {
            entity.Property(e => e.Scoring).HasDefaultValueSql("((1))");

            entity.Property(e => e.Tracking).HasDefaultValueSql("((1))");
        }
    }
}
