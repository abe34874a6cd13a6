/*
 * Maps ContentType with an application-assigned TypeId, and TypeGroup and Upload default to 1 when
 * EF Core leaves them out of an insert.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentTypeConfiguration : IEntityTypeConfiguration<ContentType>
    {
        public void Configure(EntityTypeBuilder<ContentType> entity)
        {
            entity.Property(e => e.TypeId).ValueGeneratedNever();

            entity.Property(e => e.TypeGroup).HasDefaultValueSql("((1))");

            entity.Property(e => e.Upload).HasDefaultValueSql("((1))");
        }
    }
}
