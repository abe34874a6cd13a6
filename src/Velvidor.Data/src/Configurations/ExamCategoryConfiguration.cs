/*
 * Links each ExamCategory to a Course through CourseId, under the constraint name
 * FK_ExamCategory_Course.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamCategoryConfiguration : IEntityTypeConfiguration<ExamCategory>
    {

        #region Public Methods
        public void Configure(EntityTypeBuilder<ExamCategory> entity)
        {
            // ClientSetNull nulls CourseId only on categories EF is tracking when a Course is
            // deleted; the database rejects the delete while rows still reference it.
            entity.HasOne(d => d.Course)
                .WithMany(p => p.ExamCategory)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ExamCategory_Course");
        }

        #endregion

    }
}
