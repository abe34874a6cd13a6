/*
 * Adds Fluent API rules for DashboardColumn on top of its attributes: database-side defaults for
 * the five size columns and the link to its parent Dashboard.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public partial class DashboardColumnConfiguration : IEntityTypeConfiguration<DashboardColumn>
    {
        public void Configure(EntityTypeBuilder<DashboardColumn> entity)
        {

            entity.Property(e => e.SizeLg).HasDefaultValueSql("((6))");

            entity.Property(e => e.SizeMd).HasDefaultValueSql("((6))");

            entity.Property(e => e.SizeSm).HasDefaultValueSql("((12))");

            entity.Property(e => e.SizeXl).HasDefaultValueSql("((6))");

            entity.Property(e => e.SizeXs).HasDefaultValueSql("((12))");

            // Each column belongs to one Dashboard through DashboardId; with ClientSetNull the
            // database constraint itself gets no cascade action.
            entity.HasOne(d => d.Dashboard).WithMany(p => p.DashboardColumn)
                .HasForeignKey(d => d.DashboardId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_DashboardColumn_Dashboard");

        }
    }
}
