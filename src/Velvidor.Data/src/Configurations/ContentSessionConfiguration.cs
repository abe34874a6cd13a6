/*
 * Maps ContentSession, which links a user and a content item to an enrollment. It adds three
 * indexes for lookups by enrollment, by user and enrollment, and by user, content and end date. It
 * also gives PlayTotal a database default of 1 and requires SessionId from the application.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentSessionConfiguration : IEntityTypeConfiguration<ContentSession>
    {
        public void Configure(EntityTypeBuilder<ContentSession> entity)
        {
            entity.HasIndex(e => e.EnrollmentId, "IX_ContentSession_EnrollmentId")
                .HasFillFactor(90);

            // Column order decides seeks: this index serves filters that start with UserId, then
            // EnrollmentId.
            entity.HasIndex(e => new { e.UserId, e.EnrollmentId, e.SessionKey, e.SessionId }, "_dta_index_ContentSession_5_1493580359__K2_K3_K5_K4_1_6_7_8_9_10_11")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.ContentId, e.EndDate }, "_dta_index_SourceSessions_7_1589580701__K2_K1_K5_3_4_6")
                .HasFillFactor(90);

            // SessionId is not generated, so it must be assigned before the add, and a repeated id
            // fails on the key.
            entity.Property(e => e.SessionId).ValueGeneratedNever();

            // If PlayTotal holds its CLR default, EF Core omits it from the INSERT and the row
            // starts at 1.
            entity.Property(e => e.PlayTotal).HasDefaultValueSql("((1))");

            // ClientSetNull here and below means deleting content, an enrollment or a user with
            // sessions still referencing it fails in the database.
            entity.HasOne(d => d.Content)
                .WithMany(p => p.ContentSession)
                .HasForeignKey(d => d.ContentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentSession_Content");

            entity.HasOne(d => d.Enrollment)
                .WithMany(p => p.ContentSession)
                .HasForeignKey(d => d.EnrollmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentSession_ContentEnrollment");

            entity.HasOne(d => d.User)
                .WithMany(p => p.ContentSession)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentSession_User");
        }
    }
}
