/*
 * Configures ContentEnrollment rows, each tied to an enrollment, a content item, a course, a group
 * and a user. It adds lookup indexes, two database defaults, and five relationships, none of which
 * cascade deletes in the database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentEnrollmentConfiguration : IEntityTypeConfiguration<ContentEnrollment>
    {
        public void Configure(EntityTypeBuilder<ContentEnrollment> entity)
        {
            entity.HasIndex(e => e.CEId, "IX_ContentEnrollment_CEId")
                .HasFillFactor(90);

            entity.HasIndex(e => e.ContentId, "IX_ContentEnrollment_ContentId")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.GroupId, e.ContentId, e.UserId }, "_dta_index_ContentEnrollment_5_114099447__K8_K2_K3")
                .HasFillFactor(90);

            // The two indexes on ContentId and UserId differ in their leading column, so one
            // serves seeks by content and the other serves seeks by user.
            entity.HasIndex(e => new { e.ContentId, e.UserId }, "_dta_index_ContentEnrollment_5_1397580017__K2_K3_4364")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.ContentId }, "_dta_index_ContentEnrollment_5_1397580017__K3_K2_1_4_5_6_7_9_11_13_14_15_16_17")
                .HasFillFactor(90);

            // PlayTotal starts at 1 when an insert omits it.
            entity.Property(e => e.PlayTotal).HasDefaultValueSql("((1))");

            // newid() makes SQL Server assign a fresh GUID to each row inserted without a
            // UniqueKey; EF Core leaves the column out when the property holds its CLR default.
            entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");

            // Because every link here uses ClientSetNull, deleting a parent row fails in the
            // database while enrollments still refer to it, unless EF Core has first cleared those
            // keys on tracked rows.
            entity.HasOne(d => d.CE)
                .WithMany(p => p.ContentEnrollment)
                .HasForeignKey(d => d.CEId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentEnrollment_Enrollment");

            entity.HasOne(d => d.Content)
                .WithMany(p => p.ContentEnrollment)
                .HasForeignKey(d => d.ContentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentEnrollment_Content");

            entity.HasOne(d => d.Course)
                .WithMany(p => p.ContentEnrollment)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentEnrollment_Course");

            entity.HasOne(d => d.Group)
                .WithMany(p => p.ContentEnrollment)
                .HasForeignKey(d => d.GroupId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentEnrollment_Group");

            entity.HasOne(d => d.User)
                .WithMany(p => p.ContentEnrollment)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentEnrollment_User");
        }
    }
}
