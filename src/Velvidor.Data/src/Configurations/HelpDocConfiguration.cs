/*
 * Maps HelpDoc. Rows inserted with fields left unset get database defaults for the audit columns,
 * Enable and TypeId, and each document links to a Category through the FK_HelpDoc_SupportCategory
 * constraint.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace Velvidor.Data.Configurations
{
    public class HelpDocConfiguration : IEntityTypeConfiguration<HelpDoc>
    {
        public void Configure(EntityTypeBuilder<HelpDoc> entity)
        {
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUName).HasDefaultValueSql("('Sys')");

            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            // TypeId falls back to 4 only when EF Core leaves it out of the INSERT. A non-default
            // value set in code is stored as given.
            entity.Property(e => e.TypeId).HasDefaultValueSql("((4))");

            entity.Property(e => e.UDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.UUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UUName).HasDefaultValueSql("('Sys')");

            entity.HasOne(d => d.Category)
                .WithMany(p => p.HelpDoc)
                .HasForeignKey(d => d.CategoryId)
                .HasConstraintName("FK_HelpDoc_SupportCategory");
        }
    }
}
