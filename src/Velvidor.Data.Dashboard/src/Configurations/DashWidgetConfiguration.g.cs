namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Configuration for Entity <see cref="DashWidget"/>.
    /// </summary>
    public class DashWidgetConfiguration : Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<DashWidget>
    {
        public void Configure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<DashWidget> entity)
        {
            entity.HasKey(e => e.WidgetId)
                .HasName("PK_DashWidget_2");

            entity.Property(e => e.WidgetId).ValueGeneratedNever();
            entity.Property(e => e.COrder).HasDefaultValueSql("((1))");

            entity.Property(e => e.Container).HasDefaultValueSql("('left')");

            entity.HasOne(d => d.Dash)
                .WithMany(p => p.DashWidget)
                .HasForeignKey(d => d.DashId)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_DashWidget_Dash");
        }
    }
}
