/*
 * Maps FileType. The caller must supply the TypeId key because the database does not generate it,
 * and Tracking and TypeGroup fall back to 1 when EF Core inserts them unset.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace Velvidor.Data.Configurations
{
    public class FileTypeConfiguration : IEntityTypeConfiguration<FileType>
    {
        public void Configure(EntityTypeBuilder<FileType> entity)
        {
            entity.Property(e => e.TypeId).ValueGeneratedNever();

            entity.Property(e => e.Tracking).HasDefaultValueSql("((1))");

            entity.Property(e => e.TypeGroup).HasDefaultValueSql("((1))");
        }
    }
}
