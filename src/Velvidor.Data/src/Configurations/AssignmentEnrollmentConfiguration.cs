/*
 * Maps AssignmentEnrollment for EF Core: EnrollmentId is the primary key under a fixed constraint
 * name, three SQL Server indexes cover lookups by user, by user and assignment, and by assignment
 * and CE, and each row links to an Assignment, CE, Course, Group and User.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentEnrollmentConfiguration : IEntityTypeConfiguration<AssignmentEnrollment>
    {
        public void Configure(EntityTypeBuilder<AssignmentEnrollment> entity)
        {
            entity.HasKey(e => e.EnrollmentId)
                .HasName("PK_AssignmentEnrollment_1");

            // Fill factor 90 leaves about a tenth of each leaf page free, so inserts split index
            // pages less often; the explicit name is the one migrations create and later look for.
            entity.HasIndex(e => e.UserId, "_dta_index_AssignmentEnrollment_5_1748969357__K3_4_5_11")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.AssignmentId }, "_dta_index_AssignmentEnrollment_5_1748969357__K3_K4_6_7_11")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.AssignmentId, e.CEId }, "_dta_index_AssignmentEnrollment_5_1748969357__K4_K5_10")
                .HasFillFactor(90);

            entity.Property(e => e.Status).HasComment("");

            // ClientSetNull gives the database constraint no delete action: EF nulls AssignmentId
            // only on enrollments it is tracking, and the database refuses to delete an Assignment
            // that untracked rows still reference.
            entity.HasOne(d => d.Assignment)
                .WithMany(p => p.AssignmentEnrollment)
                .HasForeignKey(d => d.AssignmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentEnrollment_Assignment");

            entity.HasOne(d => d.CE)
                .WithMany(p => p.AssignmentEnrollment)
                .HasForeignKey(d => d.CEId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentEnrollment_Enrollment");

            entity.HasOne(d => d.Course)
                .WithMany(p => p.AssignmentEnrollment)
                .HasForeignKey(d => d.CourseId)
                .HasConstraintName("FK_AssignmentEnrollment_Course");

            entity.HasOne(d => d.Group)
                .WithMany(p => p.AssignmentEnrollment)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_AssignmentEnrollment_Group");

            entity.HasOne(d => d.User)
                .WithMany(p => p.AssignmentEnrollment)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AssignmentEnrollment_User");
        }
    }
}
