/*
 * Maps ExamStats as the one-to-one dependent of Exam. ExamId is its foreign key and is never
 * generated, so it must be set to an existing exam's id. The one-to-one link allows at most one
 * stats row per exam.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamStatsConfiguration : IEntityTypeConfiguration<ExamStats>
    {
        public void Configure(EntityTypeBuilder<ExamStats> entity)
        {
            entity.Property(e => e.ExamId).ValueGeneratedNever();

            entity.HasOne(d => d.Exam)
                .WithOne(p => p.ExamStats)
                .HasForeignKey<ExamStats>(d => d.ExamId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamStats_ExamItem");
        }
    }
}
