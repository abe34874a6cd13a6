namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Configuration for Entity <see cref="UserWidget"/>.
    /// </summary>
    public class UserWidgetConfiguration : Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<UserWidget>
    {
        public void Configure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<UserWidget> entity)
        {
            entity.HasOne(d => d.DWidget)
                .WithMany(p => p.UserWidget)
                .HasForeignKey(d => d.DWidgetId)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_UserWidget_DashboardWidget");

            entity.HasOne(d => d.Widget)
                .WithMany(p => p.UserWidget)
                .HasForeignKey(d => d.WidgetId)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_UserWidget_Widget");
        }
    }
}
