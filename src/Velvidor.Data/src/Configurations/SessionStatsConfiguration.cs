/*
 * Maps SessionStats for EF Core, with a key the caller supplies and links to a meeting, a room and
 * one BbbMeeting.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class SessionStatsConfiguration : IEntityTypeConfiguration<SessionStats>
    {
        public void Configure(EntityTypeBuilder<SessionStats> entity)
        {
            entity.HasKey(e => e.SessionId)
                .HasName("PK_RecordStats");

            // The key is never generated because it must equal an existing BbbMeeting MId.
            entity.Property(e => e.SessionId).ValueGeneratedNever();

            entity.HasOne(d => d.Meeting)
                .WithMany(p => p.SessionStats)
                .HasForeignKey(d => d.MeetingId)
                .HasConstraintName("FK_SessionStats_VClass");

            entity.HasOne(d => d.Room)
                .WithMany(p => p.SessionStats)
                .HasForeignKey(d => d.RoomId)
                .HasConstraintName("FK_SessionStats_VClassSchedule");

            // SessionId is both the key and the foreign key, so each BbbMeeting matches at most
            // one stats row. The link targets MId, which EF treats as an alternate key, rather
            // than BbbMeeting's primary key.
            entity.HasOne(d => d.Session)
                .WithOne(p => p.SessionStats)
                .HasPrincipalKey<BbbMeeting>(p => p.MId)
                .HasForeignKey<SessionStats>(d => d.SessionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SessionStats_BbbMeeting");
        }
    }
}
