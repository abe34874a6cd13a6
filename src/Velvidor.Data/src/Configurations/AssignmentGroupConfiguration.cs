/*
 * Maps AssignmentGroup as a join row between Assignment and Group, keyed by the pair of their ids.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentGroupConfiguration : IEntityTypeConfiguration<AssignmentGroup>
    {
        public void Configure(EntityTypeBuilder<AssignmentGroup> entity)
        {
            // With this composite key a given Assignment and Group can be paired only once; saving
            // the same pair a second time fails.
            entity.HasKey(e => new { e.AssignmentId, e.GroupId });

            entity.HasOne(d => d.Assignment)
                .WithMany(p => p.AssignmentGroup)
                .HasForeignKey(d => d.AssignmentId)
                .HasConstraintName("FK_AssignmentGroup_Assignment");

            entity.HasOne(d => d.Group)
                .WithMany(p => p.AssignmentGroup)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_AssignmentGroup_Group");
        }
    }
}
