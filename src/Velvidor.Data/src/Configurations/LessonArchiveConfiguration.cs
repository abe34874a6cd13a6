/*
 * Maps LessonArchive rows, whose ids come from the caller, to their department, faculty, group,
 * term and unit. Three of these links use ClientSetNull, so the database blocks deleting a
 * referenced parent unless EF has already nulled the key on the tracked rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class LessonArchiveConfiguration : IEntityTypeConfiguration<LessonArchive>
    {
        public void Configure(EntityTypeBuilder<LessonArchive> entity)
        {
            // LessonId must be set before saving, because EF never asks the database for it.
            entity.Property(e => e.LessonId).ValueGeneratedNever();

            entity.HasOne(d => d.Department)
                .WithMany(p => p.LessonArchive)
                .HasForeignKey(d => d.DepartmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LessonArchive_Department");

            entity.HasOne(d => d.Faculty)
                .WithMany(p => p.LessonArchive)
                .HasForeignKey(d => d.FacultyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LessonArchive_Faculty");

            // No OnDelete is set here, so EF picks the delete behaviour from whether GroupId is
            // required. The same holds for Unit below.
            entity.HasOne(d => d.Group)
                .WithMany(p => p.LessonArchive)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_LessonArchive_Group");

            entity.HasOne(d => d.TermNavigation)
                .WithMany(p => p.LessonArchive)
                .HasForeignKey(d => d.TermId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LessonArchive_Term");

            entity.HasOne(d => d.Unit)
                .WithMany(p => p.LessonArchive)
                .HasForeignKey(d => d.UnitId)
                .HasConstraintName("FK_LessonArchive_Unit");
        }
    }
}
