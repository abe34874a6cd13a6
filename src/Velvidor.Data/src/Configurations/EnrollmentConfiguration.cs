/*
 * Maps the Enrollment entity for EF Core. It declares many named SQL Server indexes, database
 * defaults for five columns, and foreign keys to Course, Group, Lesson, Sync and User. Index names
 * are given explicitly, so the model uses these exact names when it creates the indexes. Every
 * index is built with a fill factor of 90.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class EnrollmentConfiguration : IEntityTypeConfiguration<Enrollment>
    {

        #region Public Methods
        public void Configure(EntityTypeBuilder<Enrollment> entity)
        {
            // Column order in a composite index matters, because SQL Server can seek on any
            // leading prefix. This index serves filters on UserId, UserId plus CourseId, and
            // longer prefixes. IX_Enrollment_2 puts Canceled second to serve filters on UserId and
            // Canceled together.
            entity.HasIndex(e => new { e.UserId, e.CourseId, e.GroupId, e.EnrollmentId, e.Canceled }, "IX_Enrollment_1")
               .HasFillFactor(90);

            // HasFillFactor(90) leaves about 10% free space in each leaf page when the index is
            // built or rebuilt, so later inserts cause fewer page splits.
            entity.HasIndex(e => e.GroupId, "IX_Enrollment_10")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.Canceled, e.EnrollmentId, e.GroupId, e.CourseId }, "IX_Enrollment_2")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.EnrollmentId, e.GroupId, e.Canceled }, "IX_Enrollment_3")
                .HasFillFactor(90);

            // (CourseId, GroupId) supports lookups by CourseId alone or by both columns, but not
            // by GroupId alone, which the single-column GroupId indexes cover.
            entity.HasIndex(e => new { e.CourseId, e.GroupId }, "IX_Enrollment_4")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.GroupId, e.Canceled }, "IX_Enrollment_5")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.EnrollmentId, e.CourseId, e.GroupId }, "IX_Enrollment_6")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.EnrollmentId, e.GroupId }, "IX_Enrollment_7")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Canceled, e.Completed, e.GroupId }, "IX_Enrollment_8")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.GroupId, e.Canceled }, "IX_Enrollment_9")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Canceled, e.Control, e.Payment }, "IX_Enrollment_Canceled_Control_Payment")
                .HasFillFactor(90);

            entity.HasIndex(e => e.Control, "IX_Enrollment_Control")
                .HasFillFactor(90);

            entity.HasIndex(e => e.CourseId, "IX_Enrollment_CourseId")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.Canceled }, "IX_Enrollment_CourseId_Canceled")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.UserId }, "IX_Enrollment_CourseId_UserId")
                .HasFillFactor(90);

            entity.HasIndex(e => e.UserId, "IX_Enrollment_UserId")
                .HasFillFactor(90);

            // These names are used as they stand. Several repeat the column list of an
            // IX_Enrollment entry above, yet EF maps each one as a separate index, so every insert
            // into Enrollment writes to all of them.
            entity.HasIndex(e => new { e.UserId, e.CourseId, e.GroupId, e.EnrollmentId, e.Canceled }, "_dta_index_Enrollment_11_642817352__K3_K1_K2_K4_K7")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.Canceled, e.EnrollmentId, e.GroupId, e.CourseId }, "_dta_index_Enrollment_11_642817352__K3_K7_K4_K2_K1_8_9_10_11")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.EnrollmentId, e.GroupId, e.Canceled }, "_dta_index_Enrollment_11_642817352__K4_K2_K7")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.GroupId }, "_dta_index_Enrollment_5_1813581499__K1_K2")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.GroupId, e.Canceled }, "_dta_index_Enrollment_5_1813581499__K2_K6_3_4")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.EnrollmentId, e.CourseId, e.GroupId }, "_dta_index_Enrollment_5_1813581499__K3_K4_K1_K2")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.EnrollmentId, e.GroupId }, "_dta_index_Enrollment_5_1813581499__K3_K4_K2_6_7_8_9_10")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Canceled, e.Completed, e.GroupId }, "_dta_index_Enrollment_5_1813581499__K6_K7_K2")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.GroupId, e.Canceled }, "_dta_index_Enrollment_5_1954158057__K2_K7")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.GroupId, e.UserId }, "_dta_index_Enrollment_5_875918242__K1_K2_K3")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.GroupId, e.Canceled, e.CourseId, e.EnrollmentId, e.UserId }, "_dta_index_Enrollment_5_875918242__K2_K6_K1_K4_K3")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.EnrollmentId, e.CourseId, e.Canceled, e.GroupId }, "_dta_index_Enrollment_5_875918242__K4_K1_K6_K2")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Canceled, e.CourseId, e.GroupId, e.EnrollmentId }, "_dta_index_Enrollment_5_875918242__K6_K1_K2_K4")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Canceled, e.GroupId, e.CourseId, e.EnrollmentId, e.UserId }, "_dta_index_Enrollment_5_875918242__K6_K2_K1_K4_K3")
                .HasFillFactor(90);

            entity.HasIndex(e => e.GroupId, "_dta_index_Enrollment_8_1863677687__K5")
                .HasFillFactor(90);

            // These defaults apply only when EF omits the column from the INSERT, which it does
            // while the property holds its CLR default; Active and CourseId then become 1.
            entity.Property(e => e.Active).HasDefaultValueSql("((1))");

            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            // A defaulted CourseId must still satisfy FK_Enrollment_Course, so the insert fails
            // unless a Course row with that key exists.
            entity.Property(e => e.CourseId).HasDefaultValueSql("((1))");

            entity.Property(e => e.EnrollDate).HasDefaultValueSql("(getdate())");

            // newid() gives each inserted row its own GUID on the server when EnrollKey is not
            // supplied.
            entity.Property(e => e.EnrollKey).HasDefaultValueSql("(newid())");

            // ClientSetNull makes EF null CourseId only on enrollments it is tracking when a
            // Course is deleted. The database constraint takes no action, so rows still
            // referencing the course make the delete fail.
            entity.HasOne(d => d.Course)
                .WithMany(p => p.Enrollment)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Enrollment_Course");

            entity.HasOne(d => d.Group)
                .WithMany(p => p.Enrollment)
                .HasForeignKey(d => d.GroupId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Enrollment_Group");

            // Lesson and Sync use EF's convention for delete behavior, which depends on whether
            // LessonId and SyncId are nullable.
            entity.HasOne(d => d.Lesson)
                .WithMany(p => p.Enrollment)
                .HasForeignKey(d => d.LessonId)
                .HasConstraintName("FK_Enrollment_Lesson");

            entity.HasOne(d => d.Sync)
                .WithMany(p => p.Enrollment)
                .HasForeignKey(d => d.SyncId)
                .HasConstraintName("FK_Enrollment_SyncItem");

            entity.HasOne(d => d.User)
                .WithMany(p => p.Enrollment)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Enrollment_User");
        }

        #endregion

    }
}
