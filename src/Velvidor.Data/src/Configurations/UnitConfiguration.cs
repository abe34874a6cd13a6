/*
 * Configures units with an index for lookups by company and enable flag, SQL Server column
 * defaults, and links to calendar, company, department and faculty.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class UnitConfiguration: IEntityTypeConfiguration<Unit>
{
    public void Configure(EntityTypeBuilder<Unit> entity)
    {
        // A fill factor of 90 leaves about a tenth of each index leaf page free, which reduces
        // page splits when rows land in the middle of the (CompanyId, Enable) order.
        entity.HasIndex(e => new {e.CompanyId, e.Enable}, "_dta_index_Unit_5_569157173__K1_K7_2_3_4_5_6_8_9_10_11_12_13_14_15_16_17_18_19_20_21_22")
            .HasFillFactor(90);

        entity.Property(e => e.CModeId).HasDefaultValueSql("((0))");

        entity.Property(e => e.CTypeId).HasDefaultValueSql("((0))");

        entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

        entity.Property(e => e.LiveProviderAll).HasDefaultValueSql("((1))");

        entity.Property(e => e.SyncMode).HasDefaultValueSql("((1))");

        // newid() makes SQL Server store a fresh GUID in UniqueKey for each inserted row that
        // leaves this column to the database.
        entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");

        entity.Property(e => e.UnitType).HasDefaultValueSql("((1))");
       
        entity.HasOne(d => d.Calendar)
            .WithMany(p => p.Unit)
            .HasForeignKey(d => d.CalendarId)
            .HasConstraintName("FK_Unit_Calendar");

        // Company is the only link here set to ClientSetNull; the other three keep the delete
        // behaviour EF picks by convention.
        entity.HasOne(d => d.Company)
            .WithMany(p => p.Unit)
            .HasForeignKey(d => d.CompanyId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_Unit_Company");

        entity.HasOne(d => d.Department)
            .WithMany(p => p.Unit)
            .HasForeignKey(d => d.DepartmentId)
            .HasConstraintName("FK_Unit_Department");

        entity.HasOne(d => d.Faculty)
            .WithMany(p => p.Unit)
            .HasForeignKey(d => d.FacultyId)
            .HasConstraintName("FK_Unit_Faculty");
    }
}
