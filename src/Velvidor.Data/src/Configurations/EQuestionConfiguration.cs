/*
 * Maps the EQuestion entity for EF Core: seven columns get SQL Server default expressions, and
 * each row is tied to an Exam, a Question and a Title through named foreign key constraints.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class EQuestionConfiguration : IEntityTypeConfiguration<EQuestion>
    {

        #region Public Methods
        public void Configure(EntityTypeBuilder<EQuestion> entity)
        {
            // EF treats these columns as store-generated on insert, so when the property still
            // holds its CLR default (for example Weight left at 0) the column is left out of the
            // INSERT and SQL Server stores 1.
            entity.Property(e => e.CancelType).HasDefaultValueSql("((1))");

            entity.Property(e => e.QuestionOrder).HasDefaultValueSql("((1))");

            entity.Property(e => e.TermId).HasDefaultValueSql("((6))");

            entity.Property(e => e.UDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.UUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UUName).HasDefaultValueSql("('Sys')");

            entity.Property(e => e.Weight).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Exam)
                .WithMany(p => p.EQuestion)
                .HasForeignKey(d => d.ExamId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_EQuestion_Exam");

            entity.HasOne(d => d.Question)
                .WithMany(p => p.EQuestion)
                .HasForeignKey(d => d.QuestionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_EQuestion_Question");

            // No OnDelete here, so EF's convention chooses the delete behavior from whether
            // TitleId is nullable.
            entity.HasOne(d => d.Title)
                .WithMany(p => p.EQuestion)
                .HasForeignKey(d => d.TitleId)
                .HasConstraintName("FK_EQuestion_Title");
        }

        #endregion

    }
}
