/*
 * Maps GroupTeacher as a join between Group and User keyed on the pair GroupId and UserId, so a
 * user can be recorded as a teacher of a given group only once. TeacherId is not part of the key,
 * and the database fills it in on insert.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace Velvidor.Data.Configurations
{
    public class GroupTeacherConfiguration : IEntityTypeConfiguration<GroupTeacher>
    {
        public void Configure(EntityTypeBuilder<GroupTeacher> entity)
        {
            entity.HasKey(e => new { e.GroupId, e.UserId });

            entity.HasIndex(e => e.GroupId, "_dta_index_GroupTeacher_5_1145875249__K2")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.UserId, e.CourseId, e.GroupId }, "_dta_index_GroupTeacher_5_981578535__K3_K4_K2_1")
                .HasFillFactor(90);

            entity.Property(e => e.TeacherId).ValueGeneratedOnAdd();

            entity.HasOne(d => d.Group)
                .WithMany(p => p.GroupTeacher)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_GroupTeacher_Group");

            // Neither link sets OnDelete, so EF Core's convention decides what deleting a group or
            // a user does to these rows.
            entity.HasOne(d => d.User)
                .WithMany(p => p.GroupTeacher)
                .HasForeignKey(d => d.UserId)
                .HasConstraintName("FK_GroupTeacher_User");
        }
    }
}
