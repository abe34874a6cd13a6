/*
 * Maps the Faq entity for EF Core. CompanyId and FaqIndex get database-side defaults of 1, and
 * each Faq row links many-to-one to a Category and to a Company through named foreign-key
 * constraints.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace Velvidor.Data.Configurations
{
    public class FaqConfiguration : IEntityTypeConfiguration<Faq>
    {
        public void Configure(EntityTypeBuilder<Faq> entity)
        {
            entity.Property(e => e.CompanyId).HasDefaultValueSql("((1))");

            entity.Property(e => e.FaqIndex).HasDefaultValueSql("((1))");

            // With ClientSetNull, the database constraint has no delete action. EF Core only
            // clears CategoryId on Faq rows it is tracking when their category is deleted.
            entity.HasOne(d => d.Category)
                .WithMany(p => p.Faq)
                .HasForeignKey(d => d.CategoryId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Faq_SupportCategory");

            entity.HasOne(d => d.Company)
                .WithMany(p => p.Faq)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Faq_Company");
        }
    }
}
