/*
 * Maps CalendarStats as a one-to-one companion of a Calendar, linked through a CalendarId that the
 * code must supply.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class CalendarStatsConfiguration : IEntityTypeConfiguration<CalendarStats>
    {
        public void Configure(EntityTypeBuilder<CalendarStats> entity)
        {
            entity.Property(e => e.CalendarId).ValueGeneratedNever();

            // When the INSERT omits CompanyId, the database stores 1.
            entity.Property(e => e.CompanyId).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Calendar)
                .WithOne(p => p.CalendarStats)
                .HasForeignKey<CalendarStats>(d => d.CalendarId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CalendarStats_Calendar");
        }
    }
}
