/*
 * Gives QuestionCategory a composite key of question and category, and ties each row to its
 * category through a named foreign key with ClientSetNull delete behaviour.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for QuestionCategory entity
    /// </summary>
    public class QuestionCategoryConfiguration : IEntityTypeConfiguration<QuestionCategory>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<QuestionCategory> entity)
        {
            // Each question-category pair can appear only once, and QuestionId leads the key
            // index, so lookups by question can seek on it.
            entity.HasKey(e => new { e.QuestionId, e.CategoryId });

            entity.HasOne(d => d.Category)
                .WithMany(p => p.QuestionCategory)
                .HasForeignKey(d => d.CategoryId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionCategory_ExamCategory");
        }
    }
}
