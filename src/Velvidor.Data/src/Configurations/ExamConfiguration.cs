/*
 * Maps the Exam entity for EF Core. Twelve columns get a database default of 1, and each exam is
 * tied to a container, course, group, lecture and term through named foreign keys. Configure only
 * calls builder methods, so it shapes the model and schema and reads or writes no rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamConfiguration : IEntityTypeConfiguration<Exam>
    {
        public void Configure(EntityTypeBuilder<Exam> entity)
        {
            // The default lives in the database and fills the column whenever an insert leaves it
            // out. For a non-nullable property, EF treats 0 or false as unset and omits it, so a
            // row saved with that value comes back as 1.
            entity.Property(e => e.Completion).HasDefaultValueSql("((1))");

            entity.Property(e => e.DateLimit).HasDefaultValueSql("((1))");

            entity.Property(e => e.EnrollType).HasDefaultValueSql("((1))");

            entity.Property(e => e.Excuse).HasDefaultValueSql("((1))");

            entity.Property(e => e.QuestionsProgress).HasDefaultValueSql("((1))");

            entity.Property(e => e.Repeat).HasDefaultValueSql("((1))");

            entity.Property(e => e.Result).HasDefaultValueSql("((1))");

            entity.Property(e => e.ResultAnswers).HasDefaultValueSql("((1))");

            entity.Property(e => e.ResultQuestions).HasDefaultValueSql("((1))");

            entity.Property(e => e.ScoreType).HasDefaultValueSql("((1))");

            entity.Property(e => e.TypeId).HasDefaultValueSql("((1))");

            entity.Property(e => e.ViewChoicesMix).HasDefaultValueSql("((1))");

            // With no OnDelete call, EF picks the delete behavior from whether ContainerId is
            // nullable. The same holds for Group, Lecture and Term, while Course sets
            // ClientSetNull explicitly.
            entity.HasOne(d => d.Container)
                .WithMany(p => p.Exam)
                .HasForeignKey(d => d.ContainerId)
                .HasConstraintName("FK_Exam_Container");

            entity.HasOne(d => d.Course)
                .WithMany(p => p.Exam)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Exam_Course");

            entity.HasOne(d => d.Group)
                .WithMany(p => p.Exam)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_Exam_Group");

            entity.HasOne(d => d.Lecture)
                .WithMany(p => p.Exam)
                .HasForeignKey(d => d.LectureId)
                .HasConstraintName("FK_Exam_Lecture");

            entity.HasOne(d => d.Term)
                .WithMany(p => p.Exam)
                .HasForeignKey(d => d.TermId)
                .HasConstraintName("FK_Exam_Term");
        }
    }
}
