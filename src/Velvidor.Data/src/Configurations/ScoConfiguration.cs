using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for Sco entity
    /// </summary>
    public class ScoConfiguration : IEntityTypeConfiguration<Sco>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<Sco> entity)
        {
            // ScoId must be assigned before insert; the database does not generate it, so leaving
            // it unset inserts zero and a second such insert collides.
            entity.Property(e => e.ScoId).ValueGeneratedNever();
        }
    }
}
