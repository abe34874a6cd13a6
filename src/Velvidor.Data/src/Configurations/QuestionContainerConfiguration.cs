using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for QuestionContainer entity
    /// </summary>
    public class QuestionContainerConfiguration : IEntityTypeConfiguration<QuestionContainer>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<QuestionContainer> entity)
        {
            // Composite key: each question-container pair appears at most once, and both parts are
            // required.
            entity.HasKey(e => new { e.QuestionId, e.ContainerId });
        }
    }
}
