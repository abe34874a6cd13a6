/*
 * Maps GroupStats, a row that EF Core links one-to-one with Group through GroupId and many-to-one
 * with Company, Course and Unit. GroupId is never generated, so each stats row must be given the
 * key of the group it belongs to. Nine named indexes on CourseId and GroupId serve lookups by
 * course or by group, and CompanyId and UnitId default to 1 on insert.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace Velvidor.Data.Configurations
{
    public class GroupStatsConfiguration : IEntityTypeConfiguration<GroupStats>
    {
        public void Configure(EntityTypeBuilder<GroupStats> entity)
        {
            // Several indexes here share the key CourseId or GroupId. Because each has its own
            // name, EF Core keeps all of them, each with a fill factor of 90 that leaves about a
            // tenth of every leaf page free.
            entity.HasIndex(e => e.CourseId, "IX_GroupStats_CourseId")
                .HasFillFactor(90);

            entity.HasIndex(e => e.CourseId, "_dta_index_GroupStats_5_1700917131__K3_4_5_13_14_15_16_17")
                .HasFillFactor(90);

            entity.HasIndex(e => e.CourseId, "_dta_index_GroupStats_5_1700917131__K3_5_4864")
                .HasFillFactor(90);

            entity.HasIndex(e => e.GroupId, "_dta_index_GroupStats_5_1700917131__K4_1912")
                .HasFillFactor(90);

            entity.HasIndex(e => e.GroupId, "_dta_index_GroupStats_5_1700917131__K4_5_13_19_20")
                .HasFillFactor(90);

            entity.HasIndex(e => e.GroupId, "_dta_index_GroupStats_5_1700917131__K4_6_7_8_9_10_20")
                .HasFillFactor(90);

            entity.HasIndex(e => e.GroupId, "_dta_index_GroupStats_5_917578307__K4_6_7_8_9_10_13_20")
                .HasFillFactor(90);

            entity.HasIndex(e => e.GroupId, "_dta_index_GroupStats_5_917578307__K4_6_7_8_9_23_24")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.GroupId, e.CourseId }, "_dta_index_GroupStats_5_917578307__K4_K3")
                .HasFillFactor(90);

            entity.Property(e => e.GroupId).ValueGeneratedNever();

            entity.Property(e => e.CompanyId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UnitId).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company)
                .WithMany(p => p.GroupStats)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_GroupStats_Company");

            entity.HasOne(d => d.Course)
                .WithMany(p => p.GroupStats)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_GroupStats_Course");

            // WithOne together with HasForeignKey<GroupStats> makes GroupStats the dependent side,
            // so each Group has at most one stats row. No OnDelete is set, so EF Core's convention
            // chooses the delete behavior based on whether GroupId is required.
            entity.HasOne(d => d.Group)
                .WithOne(p => p.GroupStats)
                .HasForeignKey<GroupStats>(d => d.GroupId)
                .HasConstraintName("FK_GroupStats_Group");

            entity.HasOne(d => d.Unit)
                .WithMany(p => p.GroupStats)
                .HasForeignKey(d => d.UnitId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_GroupStats_Unit");
        }
    }
}
