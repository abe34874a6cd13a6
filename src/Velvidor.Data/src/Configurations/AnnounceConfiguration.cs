/*
 * Maps the Announce entity to its SQL Server table for EF Core. It declares five composite indexes
 * at fill factor 90, three columns the server fills with 1, and links to company, course, group,
 * unit and user. EF runs Configure once while building the model, so changes here alter the schema
 * that EnsureCreated builds.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class AnnounceConfiguration : IEntityTypeConfiguration<Announce>
    {
        public void Configure(EntityTypeBuilder<Announce> entity)
        {
            // Both of these indexes start with Enable and CompanyId. The second moves GroupId to
            // third place, so a seek on those three columns can use it, while the first serves
            // date ranges. Fill factor 90 leaves a tenth of each leaf page free for inserts.
            entity.HasIndex(e => new { e.Enable, e.CompanyId, e.DateStart, e.DateEnd, e.Deleted, e.UnitId, e.CourseId, e.GroupId }, "IX_Announce_1")
                    .HasFillFactor(90);

            entity.HasIndex(e => new { e.Enable, e.CompanyId, e.GroupId, e.DateStart, e.DateEnd, e.Deleted, e.UnitId, e.CourseId }, "IX_Announce_2")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.DateLimit, e.DateEnd, e.DateStart, e.CourseId, e.TargetType, e.UnitId, e.Deleted, e.TargetRoles, e.Enable, e.GroupId, e.UserId, e.AnnounceId }, "_dta_index_Announce_10_759009785__K11_K13D_K12D_K5_K16_K4_K31_K17_K22_K6_K7_K8_9_10_14_15_23_25_26_27_28_29_30")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Deleted, e.Enable, e.TargetType, e.TargetRoles, e.DateLimit, e.DateStart, e.DateEnd, e.UnitId, e.CourseId, e.GroupId, e.AnnounceId, e.UserId }, "_dta_index_Announce_10_759009785__K31_K22_K16_K17_K11_K12_K13_K4_K5_K6_K8_K7_9_10_14_15_23_25_26_27_28_29_30")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.DateLimit, e.DateEnd, e.DateStart, e.UserId, e.AnnounceId, e.TargetType, e.TargetRoles }, "_dta_index_Announce_5_1022014772__K9_K11D_K10D_K5_K6_K14_K15")
                .HasFillFactor(90);

            // EF leaves a column with a server default out of the INSERT while the property holds
            // its CLR default, so the row gets 1. The same holds for TargetType and UserId.
            entity.Property(e => e.Importance).HasDefaultValueSql("((1))");

            entity.Property(e => e.TargetType).HasDefaultValueSql("((1))");

            entity.Property(e => e.UserId).HasDefaultValueSql("((1))");

            // No OnDelete is set here or for Unit, so EF chooses cascade or ClientSetNull by
            // whether the foreign key is nullable.
            entity.HasOne(d => d.Company).WithMany(p => p.Announce)
                .HasForeignKey(d => d.CompanyId)
                .HasConstraintName("FK_Announce_Company");

            // Deleting a course, and below a group, also deletes their announcements in the
            // database.
            entity.HasOne(d => d.Course).WithMany(p => p.Announce)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("FK_Announce_Course");

            entity.HasOne(d => d.Group).WithMany(p => p.Announce)
                .HasForeignKey(d => d.GroupId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("FK_Announce_Group");

            entity.HasOne(d => d.Unit).WithMany(p => p.Announce)
                .HasForeignKey(d => d.UnitId)
                .HasConstraintName("FK_Announce_Unit");

            // ClientSetNull makes EF null UserId only on announcements it tracks. The constraint
            // itself takes no action, so untracked rows block deleting the user.
            entity.HasOne(d => d.User).WithMany(p => p.Announce)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Announce_User");
        }
    }
}
