/*
 * Maps ExamEnroll onto the ExamEnroll view in the Exam schema, so migrations create no table for
 * it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamEnrollConfiguration : IEntityTypeConfiguration<ExamEnroll>
    {
        public void Configure(EntityTypeBuilder<ExamEnroll> entity)
        {
            entity.ToView("ExamEnroll", "Exam");
        }
    }
}
