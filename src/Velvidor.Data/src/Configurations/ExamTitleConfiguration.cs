/*
 * Maps ExamTitle with a composite key of ExamId and TitleId, so an exam can hold many titles but
 * each pair only once. Only the exam side is configured as a relationship.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamTitleConfiguration : IEntityTypeConfiguration<ExamTitle>
    {
        public void Configure(EntityTypeBuilder<ExamTitle> entity)
        {
            entity.HasKey(e => new { e.ExamId, e.TitleId });

            entity.HasOne(d => d.Exam)
                .WithMany(p => p.ExamTitle)
                .HasForeignKey(d => d.ExamId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamTitle_Exam");
        }
    }
}
