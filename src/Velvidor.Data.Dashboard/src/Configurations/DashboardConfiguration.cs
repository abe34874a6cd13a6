/*
 * Gives Dashboard rows database defaults when an insert leaves them out: ClientId becomes 31 and
 * ColumnsCount becomes 2.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public partial class DashboardConfiguration : IEntityTypeConfiguration<Dashboard>
{
    public void Configure(EntityTypeBuilder<Dashboard> entity)
    {
        entity.Property(e => e.ClientId).HasDefaultValueSql("((31))");

        entity.Property(e => e.ColumnsCount).HasDefaultValueSql("((2))");
    }
}
