/*
 * Maps the Assignment entity with one index for lookups by course, deleted and publish flags and
 * group. It also sets seven server-side defaults and links to container, course, group and term.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Velvidor.Data.Configurations
{
    public class AssignmentConfiguration : IEntityTypeConfiguration<Assignment>
    {
        public void Configure(EntityTypeBuilder<Assignment> entity)
        {
            entity.HasIndex(e => new { e.CourseId, e.Deleted, e.Publish, e.GroupId, e.AssignmentId }, "_dta_index_Assignment_5_278396161__K1_K22_K21_K2_K4_5_6_10")
                .HasFillFactor(90);

            // Each default applies only when EF omits the column, which it does while the property
            // holds its CLR default. So a Completion left at that value is stored as 1, and
            // UploadSize as 3.
            entity.Property(e => e.Completion).HasDefaultValueSql("((1))");

            entity.Property(e => e.DateLimit).HasDefaultValueSql("((1))");

            entity.Property(e => e.EnrollType).HasDefaultValueSql("((1))");

            entity.Property(e => e.Repeat).HasDefaultValueSql("((1))");

            entity.Property(e => e.Result).HasDefaultValueSql("((1))");

            entity.Property(e => e.UploadSize).HasDefaultValueSql("((3))");

            entity.Property(e => e.UploadType).HasDefaultValueSql("((1))");

            // Container and Group set no OnDelete, so EF chooses cascade or ClientSetNull by
            // whether their foreign keys are nullable.
            entity.HasOne(d => d.Container).WithMany(p => p.Assignment)
                .HasForeignKey(d => d.ContainerId)
                .HasConstraintName("FK_Assignment_Container");

            // The database blocks deleting a course or term that still has assignments. EF only
            // nulls the key on assignments it tracks.
            entity.HasOne(d => d.Course).WithMany(p => p.Assignment)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Assignment_Course");

            entity.HasOne(d => d.Group).WithMany(p => p.Assignment)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_AssignmentItem_Group");

            entity.HasOne(d => d.Term).WithMany(p => p.Assignment)
                .HasForeignKey(d => d.TermId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Assignment_Term");
        }
    }
}
