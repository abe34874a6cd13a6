/*
 * Maps VClassEnroll onto view VClassEnroll in schema VClass; EF Core queries it, and migrations
 * never create it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations;

public class VClassEnrollConfiguration : IEntityTypeConfiguration<VClassEnroll>
{
    public void Configure(EntityTypeBuilder<VClassEnroll> entity)
    {
        entity.ToView("VClassEnroll", "VClass");

    }
}
