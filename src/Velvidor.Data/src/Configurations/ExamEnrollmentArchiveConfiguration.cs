/*
 * Configures the enrollment archive. EnrollmentId is never generated, so each insert must supply
 * it. UniqueKey gets a new GUID from newid() when an insert omits it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamEnrollmentArchiveConfiguration : IEntityTypeConfiguration<ExamEnrollmentArchive>
    {
        public void Configure(EntityTypeBuilder<ExamEnrollmentArchive> entity)
        {
            entity.Property(e => e.EnrollmentId).ValueGeneratedNever();

            entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");
        }
    }
}
