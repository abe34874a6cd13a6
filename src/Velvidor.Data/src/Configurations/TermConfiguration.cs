/*
 * Maps Term with defaults of 1 for SyncEnable and Weekly, and with links to a calendar and a week.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class TermConfiguration : IEntityTypeConfiguration<Term>
    {
        public void Configure(EntityTypeBuilder<Term> entity)
        {
            entity.Property(e => e.SyncEnable).HasDefaultValueSql("((1))");

            entity.Property(e => e.Weekly).HasDefaultValueSql("((1))");

            // Deleting a calendar takes no action in the database. EF clears CalendarId only on
            // the Term rows it is tracking.
            entity.HasOne(d => d.CalendarNavigation)
                .WithMany(p => p.Term)
                .HasForeignKey(d => d.CalendarId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Term_Calendar");

            // Term points at one TermWeek through WeekId, and TermWeek also points back at a Term
            // through TermId.
            entity.HasOne(d => d.Week)
                .WithMany(p => p.Term)
                .HasForeignKey(d => d.WeekId)
                .HasConstraintName("FK_Term_TermWeek");
        }
    }
}
