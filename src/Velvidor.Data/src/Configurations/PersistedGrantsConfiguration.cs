/*
 * Adds two composite indexes to the PersistedGrants table for lookups by subject and type. One
 * index pairs them with ClientId and the other with SessionId, and EF Core applies both when it
 * builds the model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace Velvidor.Data.Configurations
{
    /// <summary>
    /// Fluent API configurations for PersistedGrants entity
    /// </summary>
    public class PersistedGrantsConfiguration : IEntityTypeConfiguration<PersistedGrants>
    {
        /// <summary>
        /// Configurations
        /// </summary>
        /// <param name="entity"></param>
        public void Configure(EntityTypeBuilder<PersistedGrants> entity)
        {
            // A fill factor of 90 leaves about a tenth of each leaf page free, so inserts cause
            // fewer page splits.
            entity.HasIndex(e => new { e.SubjectId, e.ClientId, e.Type }, "IX_PersistedGrants_SubjectId_ClientId_Type")
                .HasFillFactor(90);

            entity.HasIndex(e => new { e.SubjectId, e.SessionId, e.Type }, "IX_PersistedGrants_SubjectId_SessionId_Type")
                .HasFillFactor(90);
        }
    }
}
