/*
 * Maps AssignmentSession, linking each session to an Assignment, an AssignmentEnrollment and a
 * User, all three with ClientSetNull.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentSessionConfiguration : IEntityTypeConfiguration<AssignmentSession>
    {
        public void Configure(EntityTypeBuilder<AssignmentSession> entity)
        {
            // Under ClientSetNull the constraint takes no action in the database, so an
            // Assignment, enrollment or user that untracked sessions still reference cannot be
            // deleted until those sessions are removed or repointed; EF nulls keys only on
            // sessions it tracks.
            entity.HasOne(d => d.Assignment)
                .WithMany(p => p.AssignmentSession)
                .HasForeignKey(d => d.AssignmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentSession_Assignment");

            entity.HasOne(d => d.Enrollment)
                .WithMany(p => p.AssignmentSession)
                .HasForeignKey(d => d.EnrollmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentSession_AssignmentEnrollment");

            entity.HasOne(d => d.User)
                .WithMany(p => p.AssignmentSession)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentSession_User");
        }
    }
}
