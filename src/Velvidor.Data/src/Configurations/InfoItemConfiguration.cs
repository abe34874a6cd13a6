/*
 * Configures InfoItem as a child of Info, keyed by its Info and item key, with database defaults
 * of 1 for the Enable and Locked flags.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class InfoItemConfiguration : IEntityTypeConfiguration<InfoItem>
    {
        public void Configure(EntityTypeBuilder<InfoItem> entity)
        {
            // An ItemKey may repeat, but only across different Info rows.
            entity.HasKey(e => new { e.InfoId, e.ItemKey });

            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            // ItemId is not part of the key, yet the database fills it in on insert.
            entity.Property(e => e.ItemId).ValueGeneratedOnAdd();

            entity.Property(e => e.Locked).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Info)
                .WithMany(p => p.InfoItem)
                .HasForeignKey(d => d.InfoId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_InfoItem_Info");
        }
    }
}
