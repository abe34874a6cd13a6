/*
 * Maps Setting with a two-part key and a database default for its type.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class SettingConfiguration : IEntityTypeConfiguration<Setting>
    {
        public void Configure(EntityTypeBuilder<Setting> entity)
        {
            // A SettingKey may repeat across groups, but each GroupKey and SettingKey pair must be
            // unique.
            entity.HasKey(e => new { e.GroupKey, e.SettingKey });

            entity.Property(e => e.SettingType).HasDefaultValueSql("((1))");
        }
    }
}
