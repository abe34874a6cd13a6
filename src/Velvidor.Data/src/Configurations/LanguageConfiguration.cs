/*
 * Gives Language.Enable a database default of 1, applied when EF leaves the column out of an
 * insert.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class LanguageConfiguration : IEntityTypeConfiguration<Language>
    {
        public void Configure(EntityTypeBuilder<Language> entity)
        {
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
        }
    }
}
