/*
 * Maps BbbMeeting, linking each meeting to a Provider and to a VClass.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class BbbMeetingConfiguration : IEntityTypeConfiguration<BbbMeeting>
    {
        public void Configure(EntityTypeBuilder<BbbMeeting> entity)
        {
            // ValueGeneratedOnAdd marks MId as database-generated on insert, so EF leaves it out
            // of the INSERT when it is unset and reads the generated value back after saving.
            entity.Property(e => e.MId).ValueGeneratedOnAdd();

            entity.HasOne(d => d.Provider)
                .WithMany(p => p.BbbMeeting)
                .HasForeignKey(d => d.ProviderId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_BbbMeeting_VClassProvider");

            entity.HasOne(d => d.VClass)
                .WithMany(p => p.BbbMeeting)
                .HasForeignKey(d => d.VClassId)
                .HasConstraintName("FK_BbbMeeting_VClass");
        }
    }
}
