/*
 * Maps AssignmentTitle with a composite key of AssignmentId and TitleId, so a title appears once
 * per assignment.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentTitleConfiguration : IEntityTypeConfiguration<AssignmentTitle>
    {
        public void Configure(EntityTypeBuilder<AssignmentTitle> entity)
        {
            entity.HasKey(e => new { e.AssignmentId, e.TitleId });

            // ClientSetNull adds no database action, so deleting an Assignment that still has
            // title rows is refused by the constraint.
            entity.HasOne(d => d.Assignment)
                .WithMany(p => p.AssignmentTitle)
                .HasForeignKey(d => d.AssignmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentTitle_Assignment");
        }
    }
}
