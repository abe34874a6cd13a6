/*
 * Maps the VClass entity to its SQL Server table for EF Core. It sets named composite indexes, two
 * column defaults, and foreign keys to Container, Course, Group, Provider, Schedule and Term.
 * Configure only records metadata, which EF Core then uses for queries, change tracking and
 * migrations.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class VClassConfiguration : IEntityTypeConfiguration<VClass>
{
    public void Configure(EntityTypeBuilder<VClass> entity)
    {
        // Property order in each anonymous object is the index's key column order, and the string
        // is the index name in the database. SQL Server can seek only on a leading prefix of the
        // keys, so reordering properties changes which queries an index can serve. A fill factor
        // of 90 leaves about 10 percent of each leaf page free when the index is built or rebuilt.
        entity.HasIndex(e => new { e.Publish, e.Deleted, e.CourseId, e.StartDate, e.Status, e.Duration, e.GroupId, e.VClassId, e.ProviderId }, "_dta_index_VClass_10_184387726__K18_K19_K2_K16_K27_K17_K4_K6_K1_14_8066")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Status, e.VClassId, e.Deleted, e.Publish, e.Duration, e.StartDate, e.ProviderId, e.GroupId }, "_dta_index_VClass_10_184387726__K27_K6_K19_K18_K17_K16_K1_K4_14")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Publish, e.Deleted, e.CourseId, e.GroupId, e.VClassId, e.WeekStart, e.ProviderId, e.ContainerId, e.WeekEnd, e.ContentIndex, e.Name, e.StartDate, e.Duration, e.Status }, "_dta_index_VClass_11_1801825531__K18_K19_K2_K4_K6_K7_K1_K5_K8_K12_K14_K16_K17_K27")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Publish, e.Deleted, e.StartDate, e.Duration, e.CourseId, e.VClassId, e.Status, e.GroupId }, "_dta_index_VClass_5_1010102639__K15_K16_K12_K13_K2_K3_K24_K4_10")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Deleted, e.Publish, e.VClassId, e.Duration, e.StartDate }, "_dta_index_VClass_5_1010102639__K16_K15_K3_K13_K12_10_24")
            .HasFillFactor(90);

        // For example, this index on (Deleted, CourseId) can serve a filter on Deleted alone, or
        // on Deleted and CourseId together. It cannot serve a filter on CourseId alone.
        entity.HasIndex(e => new { e.Deleted, e.CourseId }, "_dta_index_VClass_5_1010102639__K16_K2_2894")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Deleted, e.CourseId, e.StartDate, e.Duration }, "_dta_index_VClass_5_1010102639__K16_K2_K12_K13_3")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Deleted, e.CourseId, e.Publish, e.Status, e.Duration, e.StartDate, e.GroupId, e.VClassId }, "_dta_index_VClass_5_1010102639__K16_K2_K15_K24_K13_K12_K4_K3_10")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Deleted, e.GroupId, e.CourseId }, "_dta_index_VClass_5_1010102639__K16_K4_K2_6497")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.CourseId, e.Deleted, e.ContainerId, e.GroupId, e.VClassId, e.ContentIndex, e.Name }, "_dta_index_VClass_5_1010102639__K2_K16_K5_K4_K3_K8_K10_7_9_12_13_15_24_25_26")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.VClassId, e.Publish, e.Deleted }, "_dta_index_VClass_5_1010102639__K3_K15_K16")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.VClassId, e.CourseId, e.GroupId }, "_dta_index_VClass_5_1010102639__K3_K2_K4_1912")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.VClassId, e.GroupId, e.Publish, e.Deleted }, "_dta_index_VClass_5_1010102639__K3_K4_K15_K16_2")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.ContainerId, e.GroupId, e.Publish, e.Deleted, e.VClassId, e.CourseId }, "_dta_index_VClass_5_1010102639__K5_K4_K15_K16_K3_K2")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Publish, e.TermId, e.Deleted, e.VClassId, e.GroupId, e.CourseId, e.WeekStart }, "_dta_index_VClass_5_1801825531__K18_K3_K19_K6_K4_K2_K7")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Deleted, e.TermId, e.VClassId, e.GroupId, e.CourseId, e.WeekStart, e.Publish }, "_dta_index_VClass_5_1801825531__K19_K3_K6_K4_K2_K7_K18")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Deleted, e.StartDate, e.CourseId, e.VClassId, e.Duration, e.TermId }, "_dta_index_VClass_5_637401490__K19_K16_K2_K6_K17_K3")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Deleted, e.TermId, e.CourseId, e.VClassId }, "_dta_index_VClass_5_637401490__K19_K3_K2_K6_16_17")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.CourseId, e.Deleted, e.VClassId, e.GroupId, e.ProviderId, e.TermId }, "_dta_index_VClass_5_637401490__K2_K19_K6_K4_K1_K3_5_7_12_14_16_17_18_26_27_28")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Publish, e.Status, e.VClassId, e.Deleted, e.Duration, e.StartDate, e.GroupId, e.ProviderId }, "_dta_index_VClass_7_1861581670__K18_K27_K6_K19_K17_K16_K4_K1_14")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.Publish, e.CourseId, e.StartDate, e.Deleted, e.Status, e.Duration, e.GroupId, e.VClassId, e.ProviderId }, "_dta_index_VClass_7_1861581670__K18_K2_K16_K19_K27_K17_K4_K6_K1_14")
            .HasFillFactor(90);

        // With a default SQL configured, EF Core treats DurationLive as store-generated on insert.
        // While the property still holds its CLR default, the column is left out of the INSERT and
        // the database supplies 0.
        entity.Property(e => e.DurationLive)
            .HasDefaultValueSql("((0))");

        // Same mechanism, but the database fills in 1. A new VClass saved with ReqType still at
        // its CLR default is stored with 1.
        entity.Property(e => e.ReqType)
            .HasDefaultValueSql("((1))");

        // Each HasOne/WithMany pair is one-to-many, with the collection on the principal and the
        // foreign key on VClass. Container, Group and Term set no OnDelete, so EF Core's default
        // for the key's nullability applies.
        entity.HasOne(d => d.Container)
            .WithMany(p => p.VClass)
            .HasForeignKey(d => d.ContainerId)
            .HasConstraintName("FK_VClass_Container");

        // With ClientSetNull, EF clears CourseId only on dependents it is tracking. The database
        // constraint itself takes no action, so untracked rows still referencing the course block
        // its deletion.
        entity.HasOne(d => d.Course)
            .WithMany(p => p.VClass)
            .HasForeignKey(d => d.CourseId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_VClass_Course");

        entity.HasOne(d => d.Group)
            .WithMany(p => p.VClass)
            .HasForeignKey(d => d.GroupId)
            .HasConstraintName("FK_VClass_Group");

        entity.HasOne(d => d.Provider)
            .WithMany(p => p.VClass)
            .HasForeignKey(d => d.ProviderId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_VClass_VClassProvider");

        // SetNull also puts the rule in the database constraint. Deleting a schedule clears
        // ScheduleId on every referencing row, tracked or not.
        entity.HasOne(d => d.Schedule)
            .WithMany(p => p.VClass)
            .HasForeignKey(d => d.ScheduleId)
            .OnDelete(DeleteBehavior.SetNull)
            .HasConstraintName("FK_VClass_VClassSchedule");

        entity.HasOne(d => d.Term)
            .WithMany(p => p.VClass)
            .HasForeignKey(d => d.TermId)
            .HasConstraintName("FK_VClass_Term");
    }
}
