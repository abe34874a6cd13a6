/*
 * Maps ContentFile for EF Core: Enable, Shared and UserId get a database default of 1, and each
 * file links by named foreign keys to a course, a content type and a user.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentFileConfiguration : IEntityTypeConfiguration<ContentFile>
    {
        public void Configure(EntityTypeBuilder<ContentFile> entity)
        {
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            entity.Property(e => e.Shared).HasDefaultValueSql("((1))");

            entity.Property(e => e.UserId).HasDefaultValueSql("((1))");

            // ClientSetNull means the database has no cascade: EF Core only nulls CourseId on
            // files it is tracking, so deleting a course that untracked files still reference
            // fails on FK_ContentFile_Course.
            entity.HasOne(d => d.Course)
                .WithMany(p => p.ContentFile)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentFile_Course");

            entity.HasOne(d => d.Type)
                .WithMany(p => p.ContentFile)
                .HasForeignKey(d => d.TypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentFile_ContentType");

            entity.HasOne(d => d.User)
                .WithMany(p => p.ContentFile)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContentFile_User");
        }
    }
}
