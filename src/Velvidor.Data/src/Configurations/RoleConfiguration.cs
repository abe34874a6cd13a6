using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for Role entity
    /// </summary>
    public class RoleConfiguration : IEntityTypeConfiguration<Role>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<Role> entity)
        {
            // Colour defaults to the string red at the database level only; new entities in memory
            // stay null until reloaded.
            entity.Property(e => e.Color).HasDefaultValueSql("('red')");

            // Order defaults to 1, so several roles can share the same order value.
            entity.Property(e => e.Order).HasDefaultValueSql("((1))");
        }
    }
}
