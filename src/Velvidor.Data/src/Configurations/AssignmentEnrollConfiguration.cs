/*
 * Maps AssignmentEnroll to the view of that name in the Assign schema, so EnsureCreated creates no
 * table for it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AssignmentEnrollConfiguration : IEntityTypeConfiguration<AssignmentEnroll>
    {
        public void Configure(EntityTypeBuilder<AssignmentEnroll> entity)
        {
            entity.ToView("AssignmentEnroll", "Assign");
        }
    }
}
