/*
 * Maps Lesson rows for EF Core on SQL Server. It adds many lookup indexes over company, faculty,
 * department, year, term and group, insert defaults for the audit and scheduling columns, and five
 * parent links. The indexes affect lookup speed, not query results. Group is the only link whose
 * deletion the database handles itself, by nulling GroupId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class LessonConfiguration : IEntityTypeConfiguration<Lesson>
    {
        public void Configure(EntityTypeBuilder<Lesson> entity)
        {
            // Each index is built with fill factor 90, which leaves 10% free space per page and
            // reduces page splits when rows are inserted mid-index.
            entity.HasIndex(e => new { e.CompanyId, e.FacultyId, e.DepartmentId, e.LessonName, e.Year, e.Term, e.GroupId }, "IX_Lesson_CompanyId_FacultyId_DepartmentId_LessonName_Year_Term_GroupId")
                .HasFillFactor(90);

            // Adding Ignored as the last column lets queries that also filter on Ignored seek on
            // all eight columns.
            entity.HasIndex(e => new { e.CompanyId, e.FacultyId, e.DepartmentId, e.LessonName, e.Year, e.Term, e.GroupId, e.Ignored }, "IX_Lesson_CompanyId_FacultyId_DepartmentId_LessonName_Year_Term_GroupId_Ignored")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CompanyId, e.FacultyId, e.DepartmentId, e.Year, e.Term }, "IX_Lesson_CompanyId_FacultyId_DepartmentId_Year_Term")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CompanyId, e.FacultyId, e.LessonName, e.Year, e.Term, e.GroupId, e.Ignored }, "IX_Lesson_CompanyId_FacultyId_LessonName_Year_Term_GroupId_Ignored")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CompanyId, e.FacultyId, e.Year, e.Term, e.GroupId, e.LessonName, e.Ignored }, "IX_Lesson_CompanyId_FacultyId_Year_Term_GroupId_LessonName_Ignored")
                .HasFillFactor(90);

            // Column order matters, because a seek uses the leading columns. A filter on GroupId
            // alone cannot seek here and relies on IX_Lesson_GroupId.
            entity.HasIndex(e => new { e.CompanyId, e.GroupId }, "IX_Lesson_CompanyId_GroupId")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CompanyId, e.LessonName, e.Year, e.Term, e.GroupId, e.Ignored }, "IX_Lesson_CompanyId_LessonName_Year_Term_GroupId_Ignored")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.CompanyId, e.Year, e.Term, e.GroupId, e.LessonName, e.Ignored }, "IX_Lesson_CompanyId_Year_Term_GroupId_LessonName_Ignored")
                .HasFillFactor(90);

            entity.HasIndex(e => e.DepartmentId, "IX_Lesson_DepartmentId")
                .HasFillFactor(90);

            entity.HasIndex(e => e.FacultyId, "IX_Lesson_FacultyId")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.FacultyId, e.DepartmentId, e.LessonCode, e.LessonName }, "IX_Lesson_FacultyId_DepartmentId_LessonCode_LessonName")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.FacultyId, e.GroupId }, "IX_Lesson_FacultyId_GroupId")
                .HasFillFactor(90);

            entity.HasIndex(e => e.GroupId, "IX_Lesson_GroupId")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Year, e.Term, e.GroupId }, "IX_Lesson_Year_Term_GroupId")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.Year, e.Term, e.Ignored }, "IX_Lesson_Year_Term_Ignored")
                .HasFillFactor(90);

            // Index names are given explicitly, so changing one makes a migration rename the index
            // in the database.
            entity.HasIndex(e => new { e.GroupId, e.DepartmentId, e.LessonCode }, "_dta_index_Lesson_5_1957634067__K6_K3_K8")
                .HasFillFactor(90);

            // CDate and UDate both default to the server time from getdate() at insert. Nothing
            // here refreshes UDate on later updates.
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");

            // The audit user columns default to 1 and 'Sys' when EF omits them from an insert.
            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.CUName)
                .HasDefaultValueSql("('Sys')");

            // Term defaults to 2 and Year to 2016, so a lesson inserted without them gets exactly
            // these values, not current ones.
            entity.Property(e => e.Term).HasDefaultValueSql("((2))");

            entity.Property(e => e.UDate).HasDefaultValueSql("(getdate())");

            entity.Property(e => e.UUId).HasDefaultValueSql("((1))");

            entity.Property(e => e.UUName)
                .HasDefaultValueSql("('Sys')");

            // newid() gives each row a fresh GUID in UniqueKey when the insert omits it.
            entity.Property(e => e.UniqueKey).HasDefaultValueSql("(newid())");

            entity.Property(e => e.Year).HasDefaultValueSql("((2016))");

            // Under ClientSetNull the constraint does not cascade, so deleting a referenced
            // department fails unless EF has nulled DepartmentId on the tracked lessons. Faculty,
            // term and unit behave the same way.
            entity.HasOne(d => d.Department)
                .WithMany(p => p.Lesson)
                .HasForeignKey(d => d.DepartmentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Lesson_Department");

            entity.HasOne(d => d.Faculty)
                .WithMany(p => p.Lesson)
                .HasForeignKey(d => d.FacultyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Lesson_Faculty");

            // SetNull puts ON DELETE SET NULL on the constraint, so deleting a group clears
            // GroupId on every lesson row, tracked or not.
            entity.HasOne(d => d.Group)
                .WithMany(p => p.Lesson)
                .HasForeignKey(d => d.GroupId)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("FK_Lesson_Group");

            entity.HasOne(d => d.TermNavigation)
                .WithMany(p => p.Lesson)
                .HasForeignKey(d => d.TermId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Lesson_Term");

            entity.HasOne(d => d.Unit)
                .WithMany(p => p.Lesson)
                .HasForeignKey(d => d.UnitId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Lesson_Unit");
        }
    }
}
