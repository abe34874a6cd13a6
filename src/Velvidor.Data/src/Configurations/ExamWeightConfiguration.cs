/*
 * Maps ExamWeight, keyed by WeightId under the constraint name PK_QuestionWeight, with many
 * weights allowed per exam.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamWeightConfiguration : IEntityTypeConfiguration<ExamWeight>
    {
        public void Configure(EntityTypeBuilder<ExamWeight> entity)
        {
            entity.HasKey(e => e.WeightId)
                .HasName("PK_QuestionWeight");

            // ClientSetNull leaves the database constraint with no delete action. An exam
            // therefore cannot be deleted while untracked weight rows still point at it.
            entity.HasOne(d => d.Exam)
                .WithMany(p => p.ExamWeight)
                .HasForeignKey(d => d.ExamId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamWeight_Exam");
        }
    }
}
