/*
 * Configures Container rows, each tied to a Course, with ContainerIndex defaulting to 1 in the
 * database and two supporting indexes.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContainerConfiguration : IEntityTypeConfiguration<Container>
    {
        public void Configure(EntityTypeBuilder<Container> entity)
        {
            // Fill factor 90 leaves about a tenth of each index page free when the index is built,
            // so later inserts split pages less often.
            entity.HasIndex(e => e.CourseId, "_dta_index_Container_11_434100587__K1_2_3_4_5_6_7")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.ContainerId, e.ContainerIndex }, "_dta_index_Container_11_434100587__K2_K3")
                .HasFillFactor(90);

            entity.Property(e => e.ContainerIndex).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Course)
                .WithMany(p => p.Container)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Container_Course");
        }
    }
}
