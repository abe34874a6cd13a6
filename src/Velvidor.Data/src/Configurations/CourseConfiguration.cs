/*
 * Maps Course for EF Core. SQL defaults fill dates, user names, ids and flags on insert, and two
 * indexes cover lookups by unit and course. Nine foreign keys tie each course to its mode, course
 * type, calendar type, calendar, company, department, faculty, term and unit.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class CourseConfiguration : IEntityTypeConfiguration<Course>
    {
        public void Configure(EntityTypeBuilder<Course> entity)
        {
            // Leading with Enable suits queries filtering on Enable then UnitId; a filter on
            // UnitId alone cannot seek this index.
            entity.HasIndex(e => new { e.Enable, e.UnitId, e.CourseId }, "_dta_index_Course_5_736773732__K15_K2_K6")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.UnitId }, "_dta_index_Course_7_292196091__K5_K1_7_8_10_11")
                .HasFillFactor(90);

            // The database applies each default below only when EF Core leaves the column out of
            // the INSERT, which happens when the property holds its CLR default. For example, a
            // course saved with CompanyId unset gets company 1, so a Company row with id 1 must
            // exist to satisfy FK_Course_Company.
            entity.Property(e => e.AuditEnable).HasDefaultValueSql("((1))");

            // getdate() stamps the server's local time, not UTC, and only at insert, so UDate is
            // never refreshed by this default on later updates.
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.CModeId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CTypeId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            // CUName and UUName fall back to the literal 'Sys' when no name is supplied.
            entity.Property(e => e.CUName).HasDefaultValueSql("('Sys')");

            entity.Property(e => e.CompanyId).HasDefaultValueSql("((1))");

            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            entity.Property(e => e.EnrollType).HasDefaultValueSql("((1))");

            entity.Property(e => e.IsActive).HasDefaultValueSql("((1))");

            entity.Property(e => e.ScoringEnable).HasDefaultValueSql("((1))");

            entity.Property(e => e.Semester).HasDefaultValueSql("((1))");

            entity.Property(e => e.Status).HasDefaultValueSql("((1))");

            entity.Property(e => e.SyncEnable).HasDefaultValueSql("((1))");

            entity.Property(e => e.UDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.UUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UUName).HasDefaultValueSql("('Sys')");

            // newid() gives the course a fresh GUID at insert if UniqueKey is left at its CLR
            // default.
            entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");

            // Mode, course type, calendar type, calendar, company and unit use ClientSetNull with
            // no database cascade, so deleting any of them while courses still reference it fails
            // unless those courses are changed first.
            entity.HasOne(d => d.CMode)
                .WithMany(p => p.Course)
                .HasForeignKey(d => d.CModeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Course_ContentMode");

            entity.HasOne(d => d.CType)
                .WithMany(p => p.Course)
                .HasForeignKey(d => d.CTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Course_CourseType");

            entity.HasOne(d => d.CalType)
                .WithMany(p => p.Course)
                .HasForeignKey(d => d.CalTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Course_CalType");

            entity.HasOne(d => d.Calendar)
                .WithMany(p => p.Course)
                .HasForeignKey(d => d.CalendarId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Course_Calendar");

            entity.HasOne(d => d.Company)
                .WithMany(p => p.Course)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Course_Company");

            // Department, faculty and term set no OnDelete, so EF Core picks cascade or
            // ClientSetNull by whether each foreign key property is nullable.
            entity.HasOne(d => d.Department)
                .WithMany(p => p.Course)
                .HasForeignKey(d => d.DepartmentId)
                .HasConstraintName("FK_Course_Department");

            entity.HasOne(d => d.Faculty)
                .WithMany(p => p.Course)
                .HasForeignKey(d => d.FacultyId)
                .HasConstraintName("FK_Course_Faculty");

            entity.HasOne(d => d.Term)
                .WithMany(p => p.Course)
                .HasForeignKey(d => d.TermId)
                .HasConstraintName("FK_Course_CalendarTerm");

            entity.HasOne(d => d.Unit)
                .WithMany(p => p.Course)
                .HasForeignKey(d => d.UnitId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Course_Unit");
        }
    }
}
