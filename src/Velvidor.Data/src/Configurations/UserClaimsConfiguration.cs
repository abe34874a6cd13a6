/*
 * Attaches each claim row to a user through UserId, under a fixed foreign key constraint name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class UserClaimsConfiguration : IEntityTypeConfiguration<UserClaims>
{
    public void Configure(EntityTypeBuilder<UserClaims> entity)
    {
        entity.HasOne(d => d.User)
            .WithMany(p => p.UserClaims)
            .HasForeignKey(d => d.UserId)
            .HasConstraintName("FK_Us.UserClaims_Us.User_UserId");
    }
}
