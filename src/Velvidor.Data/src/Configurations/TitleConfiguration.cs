/*
 * Gives titles database defaults for Enable and Revision, and a link to a course.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class TitleConfiguration : IEntityTypeConfiguration<Title>
{
    public void Configure(EntityTypeBuilder<Title> entity)
    {
        // The SQL default is used only when EF leaves the column out of the insert, which it does
        // while the property still holds its CLR default.
        entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

        entity.Property(e => e.Revision).HasDefaultValueSql("((1))");

        entity.HasOne(d => d.Course)
            .WithMany(p => p.Title)
            .HasForeignKey(d => d.CourseId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_Title_Course");
    }
}
