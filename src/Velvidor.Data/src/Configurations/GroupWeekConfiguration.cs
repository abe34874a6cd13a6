/*
 * Maps GroupWeek with a composite key of GroupId and Week, so each group has at most one row per
 * week.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace Velvidor.Data.Configurations
{
    public class GroupWeekConfiguration : IEntityTypeConfiguration<GroupWeek>
    {
        public void Configure(EntityTypeBuilder<GroupWeek> entity)
        {
            entity.HasKey(e => new { e.GroupId, e.Week });
        }
    }
}
