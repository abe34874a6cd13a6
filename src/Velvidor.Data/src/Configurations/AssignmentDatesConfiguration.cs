/*
 * Keys assignment dates by assignment and group together, allowing one row per group for each
 * assignment.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentDatesConfiguration : IEntityTypeConfiguration<AssignmentDates>
    {
        public void Configure(EntityTypeBuilder<AssignmentDates> entity)
        {
            entity.HasKey(e => new { e.AssignmentId, e.GroupId });
        }
    }
}
