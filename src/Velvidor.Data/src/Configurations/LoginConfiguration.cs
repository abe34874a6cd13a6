/*
 * Maps Login rows to their company and user, with two indexes for lookups by user name and by
 * date.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class LoginConfiguration : IEntityTypeConfiguration<Login>
    {
        public void Configure(EntityTypeBuilder<Login> entity)
        {
            // Queries filtering on UserName, optionally with a Date range, can seek this index.
            // Queries on date alone use the next one.
            entity.HasIndex(e => new { e.UserName, e.Date }, "_dta_index_Login_5_25103180__K3_K6D_1_2_4_5_7_8_9_10_11_12")
                .HasFillFactor(90);

            entity.HasIndex(e => e.Date, "_dta_index_Login_5_25103180__K6D_1_2_3_4_5_7_8_9_10_11_12")
                .HasFillFactor(90);

            entity.HasOne(d => d.Company)
                .WithMany(p => p.Login)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Login_Company");

            // With no OnDelete set, EF's convention picks the delete behaviour from whether UserId
            // is required.
            entity.HasOne(d => d.User)
                .WithMany(p => p.Login)
                .HasForeignKey(d => d.UserId)
                .HasConstraintName("FK_Login_User");
        }
    }
}
