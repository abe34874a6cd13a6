namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Configuration for Entity <see cref="Widget"/>.
    /// </summary>
    public class WidgetConfiguration : Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<Widget>
    {
        public void Configure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<Widget> entity)
        {
            entity.Property(e => e.WidgetId).ValueGeneratedNever();
            entity.Property(e => e.WidgetOrder).HasDefaultValueSql("((1))");
        }
    }
}
