/*
 * Maps VClassGroup as a many-to-many join between VClass and Group, each side being a one-to-many
 * relationship into this table.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class VClassGroupConfiguration : IEntityTypeConfiguration<VClassGroup>
{
    public void Configure(EntityTypeBuilder<VClassGroup> entity)
    {
        // The composite key allows each VClassId/GroupId pair only once; inserting a duplicate
        // pair violates the primary key.
        entity.HasKey(e => new { e.VClassId, e.GroupId });

        entity.HasIndex(e => e.VClassId, "_dta_index_VClassGroup_5_302624121__K1")
            .HasFillFactor(90);

        entity.HasOne(d => d.Group)
            .WithMany(p => p.VClassGroup)
            .HasForeignKey(d => d.GroupId)
            .HasConstraintName("FK_VClassGroup_Group");

        entity.HasOne(d => d.VClass)
            .WithMany(p => p.VClassGroup)
            .HasForeignKey(d => d.VClassId)
            .HasConstraintName("FK_VClassGroup_VClass");
    }
}
