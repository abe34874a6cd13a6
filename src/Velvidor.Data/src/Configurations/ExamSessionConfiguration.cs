/*
 * Maps ExamSession with indexes for lookups by EnrollmentId with Deleted, by ExamId, and by ExamId
 * with Status. Each session is linked to its enrollment and its exam.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamSessionConfiguration : IEntityTypeConfiguration<ExamSession>
    {
        public void Configure(EntityTypeBuilder<ExamSession> entity)
        {
            entity.HasIndex(e => new { e.EnrollmentId, e.Deleted }, "IX_ExamSession_Deleted")
                .HasFillFactor(90);

            entity.HasIndex(e => e.ExamId, "IX_ExamSession_ExamId")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.ExamId, e.Status }, "IX_ExamSession_Status")
                .HasFillFactor(90);

            // getdate() stamps StartDate with the server's current time when an insert leaves it
            // out.
            entity.Property(e => e.StartDate).HasDefaultValueSql("(getdate())");

            // With ClientSetNull, EF nulls EnrollmentId only on sessions it is tracking. The
            // constraint itself takes no delete action, so untracked sessions still referencing an
            // enrollment block that enrollment's delete.
            entity.HasOne(d => d.Enrollment)
                .WithMany(p => p.ExamSession)
                .HasForeignKey(d => d.EnrollmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamSession_ExamEnrollment");

            entity.HasOne(d => d.Exam)
                .WithMany(p => p.ExamSession)
                .HasForeignKey(d => d.ExamId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamSession_ExamItem");
        }
    }
}
