/*
 * Maps QuestionAnswerArchive2 for EF Core. AnswerId values are assigned in code, and each row
 * links to an enrollment, an exam, a question and a session, each of which exposes a matching
 * QuestionAnswerArchive2 collection. Every relationship uses ClientSetNull and has a fixed
 * constraint name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for QuestionAnswerArchive2 entity
    /// </summary>
    public class QuestionAnswerArchive2Configuration : IEntityTypeConfiguration<QuestionAnswerArchive2>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<QuestionAnswerArchive2> entity)
        {
            // The database is never asked to produce AnswerId, so every new archive row must
            // arrive with AnswerId already set.
            entity.Property(e => e.AnswerId).ValueGeneratedNever();

            // With ClientSetNull, deleting a tracked enrollment makes EF null EnrollmentId on the
            // archive rows it has loaded. The database constraint takes no action, so rows that
            // were not loaded block the delete.
            entity.HasOne(d => d.Enrollment)
                .WithMany(p => p.QuestionAnswerArchive2)
                .HasForeignKey(d => d.EnrollmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswerArchive2_ExamEnrollment");

            entity.HasOne(d => d.Exam)
                .WithMany(p => p.QuestionAnswerArchive2)
                .HasForeignKey(d => d.ExamId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswerArchive2_Exam");

            entity.HasOne(d => d.Question)
                .WithMany(p => p.QuestionAnswerArchive2)
                .HasForeignKey(d => d.QuestionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswerArchive2_Question");

            // Session follows the same pattern: loaded rows are detached in memory, and unloaded
            // ones make the session delete fail at the database.
            entity.HasOne(d => d.Session)
                .WithMany(p => p.QuestionAnswerArchive2)
                .HasForeignKey(d => d.SessionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswerArchive2_ExamSession");
        }
    }
}
