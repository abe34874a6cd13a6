/*
 * Maps resource strings keyed by language and RKey, so each key has at most one row per language.
 * The database blocks deleting a language that is still referenced.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AppResourceConfiguration : IEntityTypeConfiguration<AppResource>
    {
        public void Configure(EntityTypeBuilder<AppResource> entity)
        {
            entity.HasKey(e => new { e.LanguageId, e.RKey });
            entity.HasOne(d => d.Language).WithMany(p => p.AppResource)
                .HasForeignKey(d => d.LanguageId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AppResource_Language");
        }
    }
}
