/*
 * Maps the Question entity for EF Core: four named composite indexes with fill factor 90, seven
 * database defaults used when a property is left at its CLR default on insert, and five foreign
 * keys to course, term, title, type and user. Four of the links use ClientSetNull, while the title
 * link keeps EF's convention.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for Question entity
    /// </summary>
    public class QuestionConfiguration : IEntityTypeConfiguration<Question>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<Question> entity)
        {
            // Key column order decides which filters an index serves. This one leads with
            // DLevelId, and the next two lead with CourseId.
            entity.HasIndex(e => new { e.DLevelId, e.CourseId, e.Deleted, e.Archived, e.QuestionId, e.TypeId, e.TitleId, e.QNo }, "_dta_index_Question_5_831498191__K18_K2_K24_K21_K7_K17_K19_K8_10_15_16_20")
                    .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.QuestionId, e.Deleted, e.Archived, e.TitleId, e.DLevelId, e.QNo }, "_dta_index_Question_5_831498191__K2_K7_K24_K21_K19_K18_K8_1_3_4_5_6_9_10_11_12_13_14_15_16_17_20_22_23_25_26_27_28_29_30_31")
                    .HasFillFactor(90);

            entity.HasIndex(e => new { e.CourseId, e.QuestionId, e.Deleted, e.Archived, e.TitleId, e.DLevelId, e.QNo }, "_dta_index_Question_5_831498191__K2_K7_K24_K21_K19_K18_K8_9_10_15_17")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.QuestionId, e.DLevelId, e.TitleId }, "_dta_index_Question_7_592721164__K7_K18_K19_8_9_10_15_17")
                    .HasFillFactor(90);

            // An ArchivedDate or ArchivedUId left at its CLR default is filled in by the database
            // as 0.
            entity.Property(e => e.ArchivedDate).HasDefaultValueSql("((0))");

            entity.Property(e => e.ArchivedUId).HasDefaultValueSql("((0))");

            entity.Property(e => e.BodyType).HasDefaultValueSql("((1))");

            entity.Property(e => e.ChoiceRight).HasDefaultValueSql("((0))");

            entity.Property(e => e.FontLevel).HasDefaultValueSql("((1))");

            entity.Property(e => e.Shared).HasDefaultValueSql("((1))");

            // TypeId defaults to 1 and is also the foreign key to QuestionType below. A question
            // saved without a type therefore refers to TypeId 1, and the constraint fails the
            // insert unless that row exists.
            entity.Property(e => e.TypeId).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Course)
                .WithMany(p => p.Question)
                .HasForeignKey(d => d.CourseId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Question_Course");

            entity.HasOne(d => d.Term)
                .WithMany(p => p.Question)
                .HasForeignKey(d => d.TermId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Question_Term");

            // No OnDelete is given here, so EF's convention applies. Deletes cascade to questions
            // if TitleId is required, and ClientSetNull applies if it is optional.
            entity.HasOne(d => d.Title)
                .WithMany(p => p.Question)
                .HasForeignKey(d => d.TitleId)
                .HasConstraintName("FK_Question_Title");

            entity.HasOne(d => d.Type)
                .WithMany(p => p.Question)
                .HasForeignKey(d => d.TypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Question_QuestionType");

            entity.HasOne(d => d.User)
                .WithMany(p => p.Question)
                .HasForeignKey(d => d.UserId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Question_User");
        }
    }
}
