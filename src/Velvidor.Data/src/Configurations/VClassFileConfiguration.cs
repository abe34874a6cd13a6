/*
 * Maps VClassFile as a link between a VClass and a File principal, keyed by VFileId under the
 * constraint name PK_VClassFiles.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class VClassFileConfiguration : IEntityTypeConfiguration<VClassFile>
{
    public void Configure(EntityTypeBuilder<VClassFile> entity)
    {
        entity.HasKey(e => e.VFileId)
            .HasName("PK_VClassFiles");

        entity.HasOne(d => d.File)
            .WithMany(p => p.VClassFile)
            .HasForeignKey(d => d.FileId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_VClassFile_StorageFile");

        // Unlike File's ClientSetNull, this link sets no OnDelete, so EF Core's default for the
        // key's nullability applies.
        entity.HasOne(d => d.VClass)
            .WithMany(p => p.VClassFile)
            .HasForeignKey(d => d.VClassId)
            .HasConstraintName("FK_VClassFile_VClass");
    }
}
