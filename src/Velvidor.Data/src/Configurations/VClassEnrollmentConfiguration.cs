/*
 * Maps the VClassEnrollment entity for EF Core with a named primary key on EnrollmentId, a GUID
 * default for UniqueKey, and four relationships. Its lookup indexes are built around UserId,
 * VClassId, LiveCount and ReplayCount. Every relationship uses ClientSetNull, so the database does
 * not cascade deletion of a CE row, course, user or VClass to its enrollments.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class VClassEnrollmentConfiguration : IEntityTypeConfiguration<VClassEnrollment>
{
    public void Configure(EntityTypeBuilder<VClassEnrollment> entity)
    {
        // HasName sets the primary key constraint name exactly as written, including the dbo.
        // prefix.
        entity.HasKey(e => e.EnrollmentId)
            .HasName("PK_dbo.VClassEnrollment");

        entity.HasIndex(e => e.UserId, "IX_VClassEnrollment_UserId")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.VClassId, e.UserId }, "IX_VClassEnrollment_VClassId_UserId")
            .HasFillFactor(90);

        // As in VClass, property order gives the index key order, and fill factor 90 leaves about
        // a tenth of each leaf page free on build or rebuild.
        entity.HasIndex(e => new { e.LiveCount, e.VClassId, e.EnrollmentId, e.CEId }, "_dta_index_VClassEnrollment_5_1500636489__K11_K4_K6_K3")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.ReplayCount, e.VClassId, e.EnrollmentId, e.CEId }, "_dta_index_VClassEnrollment_5_1500636489__K12_K4_K6_K3")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.CEId, e.EnrollmentId, e.VClassId, e.LiveCount }, "_dta_index_VClassEnrollment_5_1500636489__K3_K6_K4_K11")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.VClassId, e.LiveCount, e.ReplayCount }, "_dta_index_VClassEnrollment_5_1500636489__K4_K11_K12")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.CourseId, e.VClassId, e.ReplayCount, e.EnrollmentId, e.GroupId, e.LiveCount }, "_dta_index_VClassEnrollment_5_1720393198__K1_K4_K12_K6_K2_K11")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.VClassId, e.UserId }, "_dta_index_VClassEnrollment_5_1720393198__K4_K5_8066")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.UserId, e.VClassId, e.EnrollmentId }, "_dta_index_VClassEnrollment_5_1720393198__K5_K4_K6_8_9_10_11_12")
            .HasFillFactor(90);

        entity.HasIndex(e => new { e.UserId, e.EnrollmentId, e.CourseId, e.VClassId, e.CEId }, "_dta_index_VClassEnrollment_5_1720393198__K5_K6_K1_K4_K3_8")
            .HasFillFactor(90);

        // While UniqueKey holds its CLR default, EF omits it from the INSERT, and newid() makes
        // SQL Server generate a fresh GUID for each inserted row.
        entity.Property(e => e.UniqueKey)
            .HasDefaultValueSql("(newid())");

        // When a principal is deleted, EF clears CEId only on enrollments it is tracking.
        // Untracked enrollments that still reference it make the database reject the delete.
        entity.HasOne(d => d.CE)
            .WithMany(p => p.VClassEnrollment)
            .HasForeignKey(d => d.CEId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_VClassEnrollment_Enrollment");

        entity.HasOne(d => d.Course)
            .WithMany(p => p.VClassEnrollment)
            .HasForeignKey(d => d.CourseId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_VClassEnrollment_Course");

        entity.HasOne(d => d.User)
            .WithMany(p => p.VClassEnrollment)
            .HasForeignKey(d => d.UserId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_VClassEnrollment_User");

        entity.HasOne(d => d.VClass)
            .WithMany(p => p.VClassEnrollment)
            .HasForeignKey(d => d.VClassId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_VClassEnrollment_VClass");
    }
}
