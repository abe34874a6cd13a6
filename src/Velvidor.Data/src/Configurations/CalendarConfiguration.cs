/*
 * Maps Calendar, giving twelve columns database defaults and linking each calendar to its Company
 * and to an active Term.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class CalendarConfiguration : IEntityTypeConfiguration<Calendar>
    {
        public void Configure(EntityTypeBuilder<Calendar> entity)
        {
            // SQL Server applies these defaults only when the INSERT omits the column, and EF
            // omits a property still at its CLR default, so a CDate left unset is stored as the
            // server's current time.
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUName).HasDefaultValueSql("('Sys')");

            entity.Property(e => e.CalendarType).HasDefaultValueSql("((1))");

            entity.Property(e => e.IsActive).HasDefaultValueSql("((1))");

            entity.Property(e => e.SyncEnable).HasDefaultValueSql("((1))");

            entity.Property(e => e.UDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.UUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UUName).HasDefaultValueSql("('Sys')");

            // newid() puts a fresh GUID in UniqueKey for each inserted row that does not supply
            // one.
            entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");

            entity.Property(e => e.Weekly).HasDefaultValueSql("((1))");

            entity.Property(e => e.WeeksCount).HasDefaultValueSql("((1))");

            // ActiveTerm has no OnDelete, so EF Core's default applies; Company uses
            // ClientSetNull, so a company that calendars still reference cannot be deleted.
            entity.HasOne(d => d.ActiveTerm)
                .WithMany(p => p.Calendar)
                .HasForeignKey(d => d.ActiveTermId)
                .HasConstraintName("FK_Calendar_Term");

            entity.HasOne(d => d.Company)
                .WithMany(p => p.Calendar)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Calendar_Company");
        }
    }
}
