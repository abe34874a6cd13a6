/*
 * Maps Department for Entity Framework Core. It adds one composite index, gives eight columns SQL
 * Server defaults, and links each department to a calendar, company, faculty and manager.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class DepartmentConfiguration : IEntityTypeConfiguration<Department>
    {
        public void Configure(EntityTypeBuilder<Department> entity)
        {
            // The index keys DepartmentId, FacultyId and DepartmentName in that order; a fill
            // factor of 90 leaves 10 percent of each leaf page free for later inserts.
            entity.HasIndex(e => new { e.DepartmentId, e.FacultyId, e.DepartmentName }, "_dta_index_Department_5_258815984__K3_K2_K4_9987")
                .HasFillFactor(90);

            // A default applies on insert only when EF Core leaves the column out, which it does
            // when the property still holds its CLR default.
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUName).HasDefaultValueSql("('Sys')");

            entity.Property(e => e.SyncMode).HasDefaultValueSql("((1))");

            entity.Property(e => e.UDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.UUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UUName).HasDefaultValueSql("('Sys')");

            // newid() gives each inserted row a fresh GUID.
            entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");

            entity.HasOne(d => d.Calendar)
                .WithMany(p => p.Department)
                .HasForeignKey(d => d.CalendarId)
                .HasConstraintName("FK_Department_Calendar");

            // Company and Faculty use ClientSetNull, so deleting either one does not touch
            // unloaded departments; Calendar and Manager use the convention default.
            entity.HasOne(d => d.Company)
                .WithMany(p => p.Department)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Department_Company");

            entity.HasOne(d => d.Faculty)
                .WithMany(p => p.Department)
                .HasForeignKey(d => d.FacultyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Department_Faculty");

            entity.HasOne(d => d.Manager)
                .WithMany(p => p.Department)
                .HasForeignKey(d => d.ManagerId)
                .HasConstraintName("FK_Department_User");
        }
    }
}
