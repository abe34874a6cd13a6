/*
 * Maps the ReportCategory entity for Entity Framework Core: CategoryId is the key, under a named
 * constraint, and the database never generates it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ReportCategoryConfiguration : IEntityTypeConfiguration<ReportCategory>
    {
        public void Configure(EntityTypeBuilder<ReportCategory> entity)
        {
            entity.HasKey(e => e.CategoryId)
                    .HasName("PK_ReportCategory_1");

            // Callers must set CategoryId themselves before saving.
            entity.Property(e => e.CategoryId).ValueGeneratedNever();
        }
    }
}
