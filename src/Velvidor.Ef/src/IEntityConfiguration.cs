/*
 * Extends EF Core's IEntityTypeConfiguration with a ModelConfigure method that takes the same
 * entity builder.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor;

public interface IEntityConfiguration<TEntity> : IEntityTypeConfiguration<TEntity>
    where TEntity : class
{
    void ModelConfigure(EntityTypeBuilder<TEntity> entity);
}
