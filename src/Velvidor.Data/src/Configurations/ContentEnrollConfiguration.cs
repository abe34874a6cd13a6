/*
 * Maps ContentEnroll to the view ContentEnroll in the Content schema, so migrations neither create
 * nor change it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Velvidor.Data.Configurations
{
    public class ContentEnrollConfiguration : IEntityTypeConfiguration<ContentEnroll>
    {
        public void Configure(EntityTypeBuilder<ContentEnroll> entity)
        {
            entity.ToView("ContentEnroll", "Content");
        }
    }
}
