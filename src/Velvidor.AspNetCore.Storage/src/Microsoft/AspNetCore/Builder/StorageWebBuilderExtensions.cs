/*
 * Serves the configured storage folder as static files at the configured request path. Files saved
 * under that folder can then be fetched over HTTP.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.FileProviders.Physical;
using Microsoft.Extensions.Options;
using Velvidor;
using Velvidor.Storage;

namespace Microsoft.AspNetCore.Builder;
public static class StorageWebBuilderExtensions
{



    public static void UseCynoLortorage(this IApplicationBuilder app)
    {
        // GetRequiredService throws if storage options are not registered before this runs.
        var options = app.ApplicationServices.GetRequiredService<IOptions<StorageOptions>>();
        app.UseStaticFiles(new StaticFileOptions
        {
            FileProvider = new PhysicalFileProvider(options.Value.Path),
            RequestPath = options.Value.RequestPath
        });
    }

}
