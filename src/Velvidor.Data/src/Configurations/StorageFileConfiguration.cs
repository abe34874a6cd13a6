/*
 * Maps StorageFile with a lookup index, database defaults for SourceType and UniqueKey, and a link
 * to its file type.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class StorageFileConfiguration : IEntityTypeConfiguration<StorageFile>
    {
        public void Configure(EntityTypeBuilder<StorageFile> entity)
        {
            // The index covers SourceId, then SourceType. A fill factor of 90 leaves about 10%
            // free space on each leaf page for later inserts.
            entity.HasIndex(e => new { e.SourceId, e.SourceType }, "_dta_index_StorageFile_10_720057651__K12_K11_1_2_3_4_5_6_7_8_9_10_13_14_15_16_17_18_19_20_21_22_23_24_25_26_27_28_29_30_31")
                .HasFillFactor(90);

            entity.Property(e => e.SourceType).HasDefaultValueSql("((1))");

            // newid() lets SQL Server assign a fresh GUID when the insert leaves UniqueKey out.
            entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");

            entity.HasOne(d => d.Type)
                .WithMany(p => p.StorageFile)
                .HasForeignKey(d => d.TypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_StorageFile_FileType");
        }
    }
}
