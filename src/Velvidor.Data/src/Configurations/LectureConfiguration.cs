/*
 * Links each Lecture to its Course through CourseId, under the constraint FK_Lecture_Course.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class LectureConfiguration : IEntityTypeConfiguration<Lecture>
    {
        public void Configure(EntityTypeBuilder<Lecture> entity)
        {
            // The foreign key does not cascade, so the database rejects deleting a course while
            // untracked lectures still reference it.
            entity.HasOne(d => d.Course)
                .WithMany(p => p.Lecture)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Lecture_Course");
        }
    }
}
