/*
 * Maps ContentFileStats as a one-to-one extension of ContentFile whose primary key is also its
 * foreign key to the file, so each file has at most one stats row sharing its id.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentFileStatsConfiguration : IEntityTypeConfiguration<ContentFileStats>
    {
        public void Configure(EntityTypeBuilder<ContentFileStats> entity)
        {
            entity.HasKey(e => e.FileId)
                .HasName("PK_SourceFileStats");

            // FileId is never generated, so it must be set to an existing file's id before the
            // insert.
            entity.Property(e => e.FileId).ValueGeneratedNever();

            entity.HasOne(d => d.File)
                .WithOne(p => p.ContentFileStats)
                .HasForeignKey<ContentFileStats>(d => d.FileId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentFileStats_ContentFile");
        }
    }
}
