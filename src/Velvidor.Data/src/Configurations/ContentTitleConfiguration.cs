/*
 * Maps ContentTitle with a composite key of ContentId and TitleId, so a content item can hold many
 * titles but each TitleId only once.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentTitleConfiguration : IEntityTypeConfiguration<ContentTitle>
    {
        public void Configure(EntityTypeBuilder<ContentTitle> entity)
        {
            entity.HasKey(e => new { e.ContentId, e.TitleId });

            // ContentId is part of the key and cannot be nulled, so content that still has titles
            // cannot be deleted until those are removed.
            entity.HasOne(d => d.Content)
                .WithMany(p => p.ContentTitle)
                .HasForeignKey(d => d.ContentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentTitle_Content");
        }
    }
}
