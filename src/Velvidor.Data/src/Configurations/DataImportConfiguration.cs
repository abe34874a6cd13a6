/*
 * Maps DataImport's links to company, course, department, faculty, group, term and unit for Entity
 * Framework Core, and gives ContextId a database default of 1. Delete rules differ per link:
 * Company clears the key only in tracked entities, four links let the database null the key
 * itself, and Group and Term fall back to EF Core's convention.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class DataImportConfiguration : IEntityTypeConfiguration<DataImport>
    {
        public void Configure(EntityTypeBuilder<DataImport> entity)
        {
            entity.Property(e => e.ContextId).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company)
                .WithMany(p => p.DataImport)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_DataImport_Company");

            // SetNull puts ON DELETE SET NULL on the constraint, so deleting a Course nulls
            // CourseId in stored rows even when they are not loaded.
            entity.HasOne(d => d.Course)
                .WithMany(p => p.DataImport)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("FK_DataImport_Course");

            entity.HasOne(d => d.Department)
                .WithMany(p => p.DataImport)
                .HasForeignKey(d => d.DepartmentId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("FK_DataImport_Department");

            entity.HasOne(d => d.Faculty)
                .WithMany(p => p.DataImport)
                .HasForeignKey(d => d.FacultyId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("FK_DataImport_Faculty");

            // Without OnDelete, the delete rule for Group and Term is Cascade if the key is
            // required and ClientSetNull if it is optional.
            entity.HasOne(d => d.Group)
                .WithMany(p => p.DataImport)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_DataImport_Group");

            entity.HasOne(d => d.Term)
                .WithMany(p => p.DataImport)
                .HasForeignKey(d => d.TermId)
                .HasConstraintName("FK_DataImport_Term");

            entity.HasOne(d => d.Unit)
                .WithMany(p => p.DataImport)
                .HasForeignKey(d => d.UnitId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("FK_DataImport_Unit");
        }
    }
}
