/*
 * Indexes QuestionChoice by question and then by choice, and links each choice to its question
 * with ClientSetNull delete behaviour and a named constraint.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for QuestionChoice entity
    /// </summary>
    public class QuestionChoiceConfiguration : IEntityTypeConfiguration<QuestionChoice>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<QuestionChoice> entity)
        {
            // The string is used verbatim as the database index name. A fill factor of 90 leaves
            // about a tenth of each leaf page free for new rows.
            entity.HasIndex(e => new { e.QuestionId, e.ChoiceId }, "_dta_index_QuestionChoice_10_358344391__K4_K6_5_7_8_9_10_11_12_13")
                    .HasFillFactor(90);

            entity.HasOne(d => d.Question)
                .WithMany(p => p.QuestionChoice)
                .HasForeignKey(d => d.QuestionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QuestionChoice_Question");
        }
    }
}
