/*
 * Maps ExamGroup as a link between exams and groups. The composite key on ExamId and GroupId
 * allows each pair only once, and each part of the key is also a foreign key to its own parent
 * row.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamGroupConfiguration : IEntityTypeConfiguration<ExamGroup>
    {
        public void Configure(EntityTypeBuilder<ExamGroup> entity)
        {
            entity.HasKey(e => new { e.ExamId, e.GroupId });

            entity.HasOne(d => d.Exam)
                .WithMany(p => p.ExamGroup)
                .HasForeignKey(d => d.ExamId)
                .HasConstraintName("FK_ExamGroup_Exam");

            entity.HasOne(d => d.Group)
                .WithMany(p => p.ExamGroup)
                .HasForeignKey(d => d.GroupId)
                .HasConstraintName("FK_ExamGroup_Group");
        }
    }
}
