/*
 * Sets insert rules for Info: the caller supplies the id, and Locked gets a database default.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class InfoConfiguration : IEntityTypeConfiguration<Info>
    {
        public void Configure(EntityTypeBuilder<Info> entity)
        {
            // EF never asks the database for InfoId, so callers must assign it before saving.
            entity.Property(e => e.InfoId).ValueGeneratedNever();

            entity.Property(e => e.Locked).HasDefaultValueSql("((1))");
        }
    }
}
