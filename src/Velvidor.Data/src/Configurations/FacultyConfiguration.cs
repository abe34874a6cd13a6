/*
 * Maps Faculty by giving most of its columns database defaults that apply when an insert omits
 * them. It links each faculty to a calendar, a company and a manager user.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class FacultyConfiguration : IEntityTypeConfiguration<Faculty>
    {
        public void Configure(EntityTypeBuilder<Faculty> entity)
        {
            // CDate and UDate both take the server time from getdate() at insert. CUId and UUId
            // default to 1, and CUName and UUName default to 'Sys'.
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUName).HasDefaultValueSql("('Sys')");

            entity.Property(e => e.SyncMode).HasDefaultValueSql("((1))");

            entity.Property(e => e.TypeId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.UUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UUName).HasDefaultValueSql("('Sys')");

            // UniqueKey gets a fresh GUID from newid() on each insert that leaves it out.
            entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");

            // Calendar and Manager use EF's default delete behavior, which depends on whether
            // their foreign keys are nullable. Company explicitly uses ClientSetNull.
            entity.HasOne(d => d.Calendar)
                .WithMany(p => p.Faculty)
                .HasForeignKey(d => d.CalendarId)
                .HasConstraintName("FK_Faculty_Calendar");

            entity.HasOne(d => d.Company)
                .WithMany(p => p.Faculty)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Faculty_Company");

            entity.HasOne(d => d.Manager)
                .WithMany(p => p.Faculty)
                .HasForeignKey(d => d.ManagerId)
                .HasConstraintName("FK_Faculty_User");
        }
    }
}
