/*
 * Configures QuestionType with TypeId values assigned in code, and with database defaults of 1 for
 * ChoiceHas and Enable.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for QuestionType entity
    /// </summary>
    public class QuestionTypeConfiguration : IEntityTypeConfiguration<QuestionType>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<QuestionType> entity)
        {
            // Because TypeId comes from code, fixed ids stay stable, such as the 1 that
            // Question.TypeId defaults to.
            entity.Property(e => e.TypeId).ValueGeneratedNever();

            entity.Property(e => e.ChoiceHas).HasDefaultValueSql("((1))");

            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
        }
    }
}
