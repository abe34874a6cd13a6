/*
 * Maps QuestionAnswer for EF Core with three database-side defaults and six named foreign keys:
 * EQuesion, enrollment, exam, question, session and user. Five of the links use ClientSetNull,
 * while the session link keeps EF's convention-based delete behaviour.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for QuestionAnswer entity
    /// </summary>
    public class QuestionAnswerConfiguration : IEntityTypeConfiguration<QuestionAnswer>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<QuestionAnswer> entity)
        {
            // EF leaves a column out of the INSERT when its property still holds the CLR default,
            // and the SQL default fills it. For example, an answer saved with AnswerIndex unset is
            // stored as 1.
            entity.Property(e => e.AnswerIndex).HasDefaultValueSql("((1))");

            // getdate() stamps CDate with the database server's clock at insert time, not the
            // application's clock.
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            // An unset ScoreEdit is stored as 0 by the database.
            entity.Property(e => e.ScoreEdit).HasDefaultValueSql("((0))");

            entity.HasOne(d => d.EQuesion)
                .WithMany(p => p.QuestionAnswer)
                .HasForeignKey(d => d.EQuesionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswer_EQuestion");

            entity.HasOne(d => d.Enrollment)
                .WithMany(p => p.QuestionAnswer)
                .HasForeignKey(d => d.EnrollmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswer_ExamEnrollment");

            entity.HasOne(d => d.Exam)
                .WithMany(p => p.QuestionAnswer)
                .HasForeignKey(d => d.ExamId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswer_Exam");

            entity.HasOne(d => d.Question)
                .WithMany(p => p.QuestionAnswer)
                .HasForeignKey(d => d.QuestionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswer_Question");

            // No OnDelete is given here, so EF's convention decides. Deletes cascade to answers if
            // SessionId is required, and ClientSetNull applies if it is optional.
            entity.HasOne(d => d.Session)
                .WithMany(p => p.QuestionAnswer)
                .HasForeignKey(d => d.SessionId)
                .HasConstraintName("FK_QuestionAnswer_ExamSession");

            entity.HasOne(d => d.User)
                .WithMany(p => p.QuestionAnswer)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionAnswer_User");
        }
    }
}
