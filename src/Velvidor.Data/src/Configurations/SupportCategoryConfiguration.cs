/*
 * Gives SupportCategory database defaults: getdate() for the creation time, 1 and 'Sys' for the
 * creator, and 1 for Enable and TypeId.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class SupportCategoryConfiguration : IEntityTypeConfiguration<SupportCategory>
    {
        public void Configure(EntityTypeBuilder<SupportCategory> entity)
        {
            // EF Core leaves a defaulted column out of the INSERT when the property holds its
            // type's CLR default, and the database value applies then.
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUName).HasDefaultValueSql("('Sys')");

            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            entity.Property(e => e.TypeId).HasDefaultValueSql("((1))");
        }
    }
}
