/*
 * Maps the Group entity for EF Core on SQL Server. It declares ten named indexes over Status,
 * GroupId, CourseId, TermId, Name and Deleted, and sets database defaults for the audit, company,
 * unit, enable and key columns. It also wires six many-to-one links to Company, Course,
 * Department, Faculty, Term and Unit. The defaults apply only on insert, so this mapping does not
 * refresh columns such as UDate on later updates.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace Velvidor.Data.Configurations
{
    public class GroupConfiguration : IEntityTypeConfiguration<Group>
    {
        public void Configure(EntityTypeBuilder<Group> entity)
        {
            // Each index has its own explicit name, so EF Core keeps it as a separate index even
            // when another has the same key columns. A fill factor of 90 leaves about a tenth of
            // each leaf page free when SQL Server builds or rebuilds the index, which leaves room
            // for inserts before pages split.
            entity.HasIndex(e => new { e.Status, e.GroupId, e.TermId, e.CourseId, e.Name }, "_dta_index_Group_5_905822339__K8_K5_K4_K3_K7")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.Deleted }, "_dta_index_Group_5_978818549__K3_K15_1_2_4_5_6_7_8_9_10_11_12_13_14_16_17_18_19_20_21_22")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.Status, e.GroupId }, "_dta_index_Group_5_978818549__K3_K7_K4_6")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.GroupId, e.Status }, "_dta_index_Group_5_978818549__K4_K7")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.GroupId, e.Status }, "_dta_index_Group_5_978818549__K4_K7_6")
                .HasFillFactor(90);

            entity.HasIndex(e => e.Status, "_dta_index_Group_5_978818549__K7")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Status, e.Deleted }, "_dta_index_Group_5_978818549__K7_K15")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Status, e.GroupId }, "_dta_index_Group_5_978818549__K7_K4")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.GroupId }, "_dta_index_Group_7_1951346016__K2_K3_4")
                .HasFillFactor(90);

            entity.HasIndex(e => e.GroupId, "_dta_index_Group_7_1951346016__K3_4")
                .HasFillFactor(90);

            // HasDefaultValueSql marks the column as generated on add. If the property still holds
            // its CLR default, EF Core leaves it out of the INSERT and SQL Server supplies
            // getdate(), so a group created without a CDate gets the server's current time.
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUName).HasDefaultValueSql("('Sys')");

            entity.Property(e => e.CompanyId).HasDefaultValueSql("((1))");

            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            entity.Property(e => e.UDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.UUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UUName).HasDefaultValueSql("('Sys')");

            // When UniqueKey is left unset, newid() gives each inserted row its own new
            // uniqueidentifier value.
            entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");

            entity.Property(e => e.UnitId).HasDefaultValueSql("((1))");

            // ClientSetNull leaves the constraint without a delete action. SQL Server refuses to
            // delete a Company that still has Group rows unless EF Core has first cleared
            // CompanyId on the groups it is tracking.
            entity.HasOne(d => d.Company)
                .WithMany(p => p.Group)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Group_Company");

            entity.HasOne(d => d.Course)
                .WithMany(p => p.Group)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Group_Course");

            // This link and the Faculty link below set no OnDelete, so EF Core's convention
            // applies: it cascades when the key is required and uses ClientSetNull when the key is
            // optional.
            entity.HasOne(d => d.Department)
                .WithMany(p => p.Group)
                .HasForeignKey(d => d.DepartmentId)
                .HasConstraintName("FK_Group_Department");

            entity.HasOne(d => d.Faculty)
                .WithMany(p => p.Group)
                .HasForeignKey(d => d.FacultyId)
                .HasConstraintName("FK_Group_Faculty");

            entity.HasOne(d => d.Term)
                .WithMany(p => p.Group)
                .HasForeignKey(d => d.TermId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Group_CalendarTerm");

            entity.HasOne(d => d.Unit)
                .WithMany(p => p.Group)
                .HasForeignKey(d => d.UnitId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Group_Unit");
        }
    }
}
