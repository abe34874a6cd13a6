/*
 * Maps ContentGroup as a join entity linking content to groups, keyed by the pair and indexed for
 * lookups from either side.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentGroupConfiguration : IEntityTypeConfiguration<ContentGroup>
    {
        public void Configure(EntityTypeBuilder<ContentGroup> entity)
        {
            // One row per content-group pair, so adding the same pair twice fails on the key.
            entity.HasKey(e => new { e.ContentId, e.GroupId });

            // Fill factor 90 leaves about a tenth of each SQL Server leaf page free for later
            // inserts.
            entity.HasIndex(e => new { e.ContentId, e.GroupId }, "_dta_index_ContentGroup_5_210099789__K1_K2")
                .HasFillFactor(90);

            entity.HasIndex(e => e.GroupId, "_dta_index_ContentGroup_5_210099789__K2")
                .HasFillFactor(90);

            entity.HasIndex(e => e.ContentId, "_dta_index_ContentGroup_5_2107870576__K1")
                .HasFillFactor(90);

            // With no OnDelete, EF Core's default applies; both keys sit in the primary key and
            // cannot be null, so the relationship is required and deletes cascade to these links.
            entity.HasOne(d => d.Content)
                .WithMany(p => p.ContentGroup)
                .HasForeignKey(d => d.ContentId)
                .HasConstraintName("FK_ContentGroup_Content");

            entity.HasOne(d => d.Group)
                .WithMany(p => p.ContentGroup)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_ContentGroup_Group");
        }
    }
}
