/*
 * Models the pairing of units and users as its own entity, keyed on both ids.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class UnitManagerConfiguration : IEntityTypeConfiguration<UnitManager>
{
    public void Configure(EntityTypeBuilder<UnitManager> entity)
    {
        // With this composite key, a user can be recorded against a unit only once, and saving the
        // same UnitId and UserId pair again violates the key.
        entity.HasKey(e => new { e.UnitId, e.UserId });
        entity.HasOne(d => d.Unit)
            .WithMany(p => p.UnitManager)
            .HasForeignKey(d => d.UnitId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_UnitManager_Unit");

        entity.HasOne(d => d.User)
            .WithMany(p => p.UnitManager)
            .HasForeignKey(d => d.UserId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_UnitManager_User");
    }
}
