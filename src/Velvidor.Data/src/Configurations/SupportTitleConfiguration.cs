/*
 * Maps SupportTitle with a named key, audit and flag defaults like those of SupportCategory, and
 * links to a category and a company.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Data;

namespace Velvidor.Data.Configurations
{
    public class SupportTitleConfiguration : IEntityTypeConfiguration<SupportTitle>
    {
        public void Configure(EntityTypeBuilder<SupportTitle> entity)
        {
            // The key constraint keeps the name PK_TicketTitle, so a generated schema uses that
            // name instead of one derived from SupportTitle.
            entity.HasKey(e => e.TitleId)
                .HasName("PK_TicketTitle");

            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUName).HasDefaultValueSql("('Sys')");

            entity.Property(e => e.ContextId).HasDefaultValueSql("((1))");

            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            // Both links use ClientSetNull. Deleting a category or a company gets no cascade in
            // the database, and EF clears the foreign key only on the SupportTitle rows it is
            // tracking.
            entity.HasOne(d => d.Category)
                .WithMany(p => p.SupportTitle)
                .HasForeignKey(d => d.CategoryId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SupportTitle_SupportCategory");

            entity.HasOne(d => d.Company)
                .WithMany(p => p.SupportTitle)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SupportTitle_Company");
        }
    }
}
