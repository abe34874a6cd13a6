/*
 * Maps ExamEnrollment with EnrollmentId as its key, plus lookup indexes on CEId, UserId, ExamId
 * and Status. It links each enrollment to a CE, course, exam, group and user. Every link uses
 * ClientSetNull, so on delete EF nulls the key only on enrollments it is tracking. The database
 * constraint takes no action, so untracked rows still pointing at a principal make its delete
 * fail.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamEnrollmentConfiguration : IEntityTypeConfiguration<ExamEnrollment>
    {
        public void Configure(EntityTypeBuilder<ExamEnrollment> entity)
        {
            // HasName only sets the constraint name in the generated schema; the key column itself
            // is EnrollmentId.
            entity.HasKey(e => e.EnrollmentId)
                .HasName("PK_ExamEnrollment_1");

            // A fill factor of 90 leaves about a tenth of each index leaf page free to absorb
            // inserts before pages split. Every index here uses the same setting.
            entity.HasIndex(e => e.CEId, "IX_ExamEnrollment_CEId")
                .HasFillFactor(90);

            entity.HasIndex(e => e.UserId, "IX_ExamEnrollment_UserId")
                .HasFillFactor(90);

            // This index and the next both cover ExamId then UserId in that order. They serve
            // lookups by exam alone or by exam and user together.
            entity.HasIndex(e => new { e.ExamId, e.UserId }, "_dta_index_ExamEnrollment_5_2101582525__K5_K3_4364")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.ExamId, e.UserId }, "_dta_index_ExamEnrollment_5_2101582525__K5_K3_6_7_8_9_10_11_12_13")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Status, e.ExamId }, "_dta_index_ExamEnrollment_5_2101582525__K7_K5")
                .HasFillFactor(90);

            // Assigned gets 1 from the database when an insert leaves it out.
            entity.Property(e => e.Assigned).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.CE)
                .WithMany(p => p.ExamEnrollment)
                .HasForeignKey(d => d.CEId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamEnrollment_Enrollment");

            entity.HasOne(d => d.Course)
                .WithMany(p => p.ExamEnrollment)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamEnrollment_Course");

            entity.HasOne(d => d.Exam)
                .WithMany(p => p.ExamEnrollment)
                .HasForeignKey(d => d.ExamId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamEnrollment_Exam");

            entity.HasOne(d => d.Group)
                .WithMany(p => p.ExamEnrollment)
                .HasForeignKey(d => d.GroupId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamEnrollment_Group");

            entity.HasOne(d => d.User)
                .WithMany(p => p.ExamEnrollment)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamEnrollment_User");
        }
    }
}
