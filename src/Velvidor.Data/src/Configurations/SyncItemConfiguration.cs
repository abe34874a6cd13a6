/*
 * Maps SyncItem with State defaulting to 1 and with links to a course and a unit.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class SyncItemConfiguration : IEntityTypeConfiguration<SyncItem>
    {
        public void Configure(EntityTypeBuilder<SyncItem> entity)
        {
            entity.Property(e => e.State).HasDefaultValueSql("((1))");

            // SetNull makes the database itself clear CourseId when a course is deleted, unlike
            // the ClientSetNull links.
            entity.HasOne(d => d.Course)
                .WithMany(p => p.SyncItem)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("FK_SyncItem_Course");

            // With no OnDelete set, EF's convention picks the delete behavior from whether UnitId
            // is nullable.
            entity.HasOne(d => d.Unit)
                .WithMany(p => p.SyncItem)
                .HasForeignKey(d => d.UnitId)
                .HasConstraintName("FK_SyncItem_Unit");
        }
    }
}
