/*
 * Maps the team membership table with a composite key and defaults for the creator audit columns.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class TeamUserConfiguration : IEntityTypeConfiguration<TeamUser>
    {
        public void Configure(EntityTypeBuilder<TeamUser> entity)
        {
            // The TeamId and UserId pair is the key, so a user can appear at most once in each
            // team.
            entity.HasKey(e => new { e.TeamId, e.UserId });

            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUName).HasDefaultValueSql("('Sys')");
        }
    }
}
