/*
 * SessionId is never generated, so each archived session must be inserted with its id already set.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ExamSessionArchiveConfiguration : IEntityTypeConfiguration<ExamSessionArchive>
    {
        public void Configure(EntityTypeBuilder<ExamSessionArchive> entity)
        {
            entity.Property(e => e.SessionId).ValueGeneratedNever();
        }
    }
}
