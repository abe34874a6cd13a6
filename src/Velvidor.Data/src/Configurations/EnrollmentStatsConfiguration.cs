/*
 * Maps EnrollmentStats as a one-to-one extension of Enrollment that shares its primary key, so
 * each enrollment has at most one stats row.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class EnrollmentStatsConfiguration : IEntityTypeConfiguration<EnrollmentStats>
    {

        #region Public Methods
        public void Configure(EntityTypeBuilder<EnrollmentStats> entity)
        {
            entity.HasKey(e => e.EnrolmentId)
                .HasName("PK_CourseEnrollmentStats");

            entity.HasIndex(e => e.EnrolmentId, "_dta_index_EnrollmentStats_11_626101271__K1_3_4_5_6_7_8_9_10")
                .HasFillFactor(90);

            // The key is never generated. It must be set to an existing Enrollment's id, or
            // FK_EnrollmentStats_Enrollment rejects the row.
            entity.Property(e => e.EnrolmentId).ValueGeneratedNever();

            entity.HasOne(d => d.Enrolment)
                .WithOne(p => p.EnrollmentStats)
                .HasForeignKey<EnrollmentStats>(d => d.EnrolmentId)
                .HasConstraintName("FK_EnrollmentStats_Enrollment");
        }

        #endregion

    }
}
