/*
 * Maps the foreign keys from a ticket to its course, enrollment, faculty, manager, title, unit and
 * user, each under a fixed database constraint name. EF Core calls Configure once while building
 * the model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class TicketConfiguration : IEntityTypeConfiguration<Ticket>
{
    public void Configure(EntityTypeBuilder<Ticket> entity)
    {
        entity.HasOne(d => d.Course)
            .WithMany(p => p.Ticket)
            .HasForeignKey(d => d.CourseId)
            .HasConstraintName("FK_Ticket_Course");

        entity.HasOne(d => d.Enrollment)
            .WithMany(p => p.Ticket)
            .HasForeignKey(d => d.EnrollmentId)
            .HasConstraintName("FK_Ticket_Enrollment");

        entity.HasOne(d => d.Faculty)
            .WithMany(p => p.Ticket)
            .HasForeignKey(d => d.FacultyId)
            .HasConstraintName("FK_Ticket_Faculty");

        // Manager and User each name their own inverse collection, TicketManager and TicketUser,
        // so the model keeps them as two separate relationships instead of pairing them by
        // convention.
        entity.HasOne(d => d.Manager)
            .WithMany(p => p.TicketManager)
            .HasForeignKey(d => d.ManagerId)
            .HasConstraintName("FK_Ticket_Manager");

        // With ClientSetNull, deleting a tracked title sets TitleId to null on tracked tickets,
        // while the database itself takes no cascade action.
        entity.HasOne(d => d.Title)
            .WithMany(p => p.Ticket)
            .HasForeignKey(d => d.TitleId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_Ticket_SupportTitle");

        entity.HasOne(d => d.Unit)
            .WithMany(p => p.Ticket)
            .HasForeignKey(d => d.UnitId)
            .HasConstraintName("FK_Ticket_Unit");
        
        entity.HasOne(d => d.User)
            .WithMany(p => p.TicketUser)
            .HasForeignKey(d => d.UserId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_Ticket_User");
    }
}
