/*
 * Maps ContentMode so that its CModeId key is supplied by the application, never generated by the
 * database.
 */
using System.ComponentModel.DataAnnotations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentModeConfiguration : IEntityTypeConfiguration<ContentMode>
    {
        public void Configure(EntityTypeBuilder<ContentMode> entity)
        {
            entity.Property(e => e.CModeId).ValueGeneratedNever();
        }
    }
}
