/*
 * Maps Social rows, defaulting Enable to 1 and tying each row to a company.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class SocialConfiguration : IEntityTypeConfiguration<Social>
    {
        public void Configure(EntityTypeBuilder<Social> entity)
        {
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            // ClientSetNull adds no cascade in the database. When a company is deleted, EF only
            // clears CompanyId on the Social rows it is tracking.
            entity.HasOne(d => d.Company)
                .WithMany(p => p.Social)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CompanySocial_Company");
        }
    }
}
