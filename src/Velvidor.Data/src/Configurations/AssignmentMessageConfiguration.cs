/*
 * Maps AssignmentMessage's links to its Assignment and to an AssignmentEnrollment.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentMessageConfiguration : IEntityTypeConfiguration<AssignmentMessage>
    {
        public void Configure(EntityTypeBuilder<AssignmentMessage> entity)
        {
            entity.HasOne(d => d.Assignment)
                .WithMany(p => p.AssignmentMessage)
                .HasForeignKey(d => d.AssignmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentMessage_Assignment");

            // SetNull, unlike the ClientSetNull above, also puts ON DELETE SET NULL on the
            // database constraint, so deleting an enrollment clears EnrollmentId even on messages
            // EF is not tracking.
            entity.HasOne(d => d.Enrollment)
                .WithMany(p => p.AssignmentMessage)
                .HasForeignKey(d => d.EnrollmentId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("FK_AssignmentMessage_AssignmentEnrollment");
        }
    }
}
