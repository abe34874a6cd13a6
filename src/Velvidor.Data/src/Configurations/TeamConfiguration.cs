/*
 * Gives Team a database default of 1 for Enable, which applies when an insert leaves that column
 * out.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class TeamConfiguration : IEntityTypeConfiguration<Team>
    {
        public void Configure(EntityTypeBuilder<Team> entity)
        {
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
        }
    }
}
