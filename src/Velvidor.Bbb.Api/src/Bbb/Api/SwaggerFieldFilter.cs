/*
 * Removes properties named Error, error, Exception or exception from each generated OpenAPI
 * schema, so they never appear in the documented models. Removing a name the schema lacks has no
 * effect.
 */
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Velvidor.Bbb.Api
{
    public class SwaggerFieldFilter : ISchemaFilter
    {
        public void Apply(OpenApiSchema model, SchemaFilterContext context)
        {
            if (model.Properties != null && model.Properties.Count > 0)
            {
                model.Properties.Remove("Error");
                model.Properties.Remove("error");
                model.Properties.Remove("exception");
                model.Properties.Remove("Exception");
            }
        }
    }
}
