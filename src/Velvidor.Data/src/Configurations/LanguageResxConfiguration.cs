/*
 * Configures resource entries for each language, keyed by language, prefix and key. Confirmed
 * defaults to 1, and each entry links to its Language.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class LanguageResxConfiguration : IEntityTypeConfiguration<LanguageResx>
    {
        public void Configure(EntityTypeBuilder<LanguageResx> entity)
        {
            // The same Prefix and Key pair may exist once for each language.
            entity.HasKey(e => new { e.LanguageId, e.Prefix, e.Key });

            entity.Property(e => e.Confirmed).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Language)
                .WithMany(p => p.LanguageResx)
                .HasForeignKey(d => d.LanguageId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LanguageResx_Language");
        }
    }
}
