/*
 * Configures the Content entity with many composite indexes over its filter columns, database
 * defaults of 1 for five columns, and six many-to-one links to Container, Course, File, Group,
 * Term and Type. Only the Course and Type links set a delete behaviour explicitly.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentConfiguration : IEntityTypeConfiguration<Content>
    {
        public void Configure(EntityTypeBuilder<Content> entity)
        {
            // SQL Server can seek on a composite index only by a prefix of its columns, so column
            // order decides which filters each index serves. For example, IX_Content_2 serves a
            // filter on CourseId, or on CourseId plus Deleted, while IX_Content_3 serves one that
            // starts at Deleted.
            entity.HasIndex(e => new { e.ContainerId, e.GroupId, e.Publish, e.Deleted, e.ContentId, e.CourseId }, "IX_Content_1")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.Deleted, e.TypeId, e.ContainerId, e.GroupId, e.ContentId, e.ContentIndex, e.Name }, "IX_Content_10")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.Deleted, e.GroupId }, "IX_Content_2")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Deleted, e.GroupId, e.CourseId }, "IX_Content_3")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Publish, e.ContentId, e.Deleted, e.GroupId, e.CourseId, e.ContainerId }, "IX_Content_4")
                .HasFillFactor(90);

            // Because WeekStart leads, this index supports range filters on WeekStart, and on
            // WeekEnd only once WeekStart is fixed.
            entity.HasIndex(e => new { e.WeekStart, e.WeekEnd }, "IX_Content_5_WeekStart_WeekEnd")
                .HasFillFactor(90);

            // The wide indexes from here on carry up to ten columns, so a query that touches only
            // those columns can be answered from the index without reading the table. The cost is
            // that every insert or update of these columns must maintain all of them.
            entity.HasIndex(e => new { e.Publish, e.CourseId, e.Deleted, e.WeekStart, e.GroupId, e.ContentId, e.TypeId, e.ContainerId, e.ContentIndex, e.Name }, "IX_Content_6")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.ContentId, e.Publish, e.Deleted }, "IX_Content_7")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.ContentId, e.CourseId, e.GroupId, e.Publish, e.Deleted, e.TypeId, e.ContainerId, e.ContentIndex, e.Name }, "IX_Content_8")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Publish, e.CourseId, e.Deleted, e.GroupId, e.ContentId, e.TypeId, e.ContainerId, e.ContentIndex, e.Name }, "IX_Content_9")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.Deleted, e.TypeId, e.ContainerId, e.GroupId, e.ContentId, e.ContentIndex, e.Name, e.WeekStart, e.WeekEnd }, "_dta_index_Content_5_420964626__K1_K19_K5_K4_K3_K6_K7_K10_K8_K9_13_15_16_18_28_29")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.ContentId, e.CourseId, e.GroupId, e.Deleted }, "_dta_index_Content_5_420964626__K6_K1_K3_K19")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.WeekStart, e.GroupId, e.Publish, e.Deleted, e.ContentId, e.CourseId }, "_dta_index_Content_5_420964626__K8_K3_K18_K19_K6_K1")
                .HasFillFactor(90);

            // These defaults apply only when an insert leaves the column out; EF Core omits a
            // property whose value is its CLR default, so a 0 or false set in code is stored as 1.
            entity.Property(e => e.Completion).HasDefaultValueSql("((1))");

            entity.Property(e => e.ContainerId).HasDefaultValueSql("((1))");

            entity.Property(e => e.Download).HasDefaultValueSql("((1))");

            entity.Property(e => e.IsActive).HasDefaultValueSql("((1))");

            entity.Property(e => e.TypeId).HasDefaultValueSql("((1))");

            // No OnDelete is given for this link or for the File, Group and Term links, so EF
            // Core's default applies, which depends on whether each foreign key is nullable.
            entity.HasOne(d => d.Container)
                .WithMany(p => p.Content)
                .HasForeignKey(d => d.ContainerId)
                .HasConstraintName("FK_Content_Container");

            entity.HasOne(d => d.Course)
                .WithMany(p => p.Content)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Content_Course");

            entity.HasOne(d => d.File)
                .WithMany(p => p.Content)
                .HasForeignKey(d => d.FileId)
                .HasConstraintName("FK_Content_StorageFile");

            entity.HasOne(d => d.Group)
                .WithMany(p => p.Content)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_Content_Group");

            entity.HasOne(d => d.Term)
                .WithMany(p => p.Content)
                .HasForeignKey(d => d.TermId)
                .HasConstraintName("FK_Content_Term");

            entity.HasOne(d => d.Type)
                .WithMany(p => p.Content)
                .HasForeignKey(d => d.TypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Content_ContentType");
        }
    }
}
