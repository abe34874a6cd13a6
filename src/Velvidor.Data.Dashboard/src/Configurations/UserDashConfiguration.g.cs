namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Configuration for Entity <see cref="UserDash"/>.
    /// </summary>
    public class UserDashConfiguration : Microsoft.EntityFrameworkCore.IEntityTypeConfiguration<UserDash>
    {
        public void Configure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<UserDash> entity)
        {
            entity.HasOne(d => d.Widget)
                .WithMany(p => p.UserDash)
                .HasForeignKey(d => d.WidgetId)
                .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_UserDash_DashWidget");
        }
    }
}
