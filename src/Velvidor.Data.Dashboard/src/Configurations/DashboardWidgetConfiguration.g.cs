namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Configuration for Entity <see cref="DashboardWidget"/>.
    /// </summary>
    public class DashboardWidgetConfiguration : Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<DashboardWidget>
    {
        public void Configure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<DashboardWidget> entity)
        {
            entity.Property(e => e.DWidgetOrder).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Column)
                .WithMany(p => p.DashboardWidget)
                .HasForeignKey(d => d.ColumnId)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_DashboardWidget_DashboardColumn");

            entity.HasOne(d => d.Dashboard)
                .WithMany(p => p.DashboardWidget)
                .HasForeignKey(d => d.DashboardId)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_DashboardWidget_Dashboard");

            entity.HasOne(d => d.Widget)
                .WithMany(p => p.DashboardWidget)
                .HasForeignKey(d => d.WidgetId)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_DashboardWidget_Widget");
        }
    }
}
