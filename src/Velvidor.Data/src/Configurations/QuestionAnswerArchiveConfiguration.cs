/*
 * Maps QuestionAnswerArchive for EF Core. Answer ids are assigned by the application, and four
 * named foreign keys point to enrollment, exam, question and session, each navigable back through
 * a QuestionAnswerArchive collection. All four use ClientSetNull, so EF never cascades deletes
 * into archived answers.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for QuestionAnswerArchive entity
    /// </summary>
    public class QuestionAnswerArchiveConfiguration : IEntityTypeConfiguration<QuestionAnswerArchive>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<QuestionAnswerArchive> entity)
        {
            // Without value generation, EF inserts whatever AnswerId the entity holds, so callers
            // must set it before saving.
            entity.Property(e => e.AnswerId).ValueGeneratedNever();

            // Deleting an enrollment clears EnrollmentId only on archive rows EF is tracking. The
            // constraint itself has no delete action, so untracked rows make the database reject
            // the delete.
            entity.HasOne(d => d.Enrollment)
                .WithMany(p => p.QuestionAnswerArchive)
                .HasForeignKey(d => d.EnrollmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswerArchive_ExamEnrollment");

            entity.HasOne(d => d.Exam)
                .WithMany(p => p.QuestionAnswerArchive)
                .HasForeignKey(d => d.ExamId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswerArchive_Exam");

            entity.HasOne(d => d.Question)
                .WithMany(p => p.QuestionAnswerArchive)
                .HasForeignKey(d => d.QuestionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswerArchive_Question");

            // The session link behaves the same way and names its constraint
            // FK_QuestionAnswerArchive_ExamSession.
            entity.HasOne(d => d.Session)
                .WithMany(p => p.QuestionAnswerArchive)
                .HasForeignKey(d => d.SessionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswerArchive_ExamSession");
        }
    }
}
