using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Primitives;
using Velvidor.VirtualFileSystem;

namespace Velvidor
{
    /// <summary>The virtual file system module: registers the content type provider that static files use.</summary>
    [DependsOn(typeof(VelvidorCore))]
    public class VelvidorVirtualFileSystem : VelvidorModule
    {
        public override string Name => "Velvidor.VirtualFileSystem";

        public override void Services(ServiceContext context)
        {
            context.Services.AddSingleton<VelvidorFileExtensionContentTypeProvider>();
        }
    }
}

namespace Velvidor.VirtualFileSystem
{
    /// <summary>Maps file extensions to content types (the ASP.NET Core table).</summary>
    public class VelvidorFileExtensionContentTypeProvider : FileExtensionContentTypeProvider
    {
    }
}

namespace Velvidor.AspNetCore.VirtualFileSystem
{
    /// <summary>Web content files added to the web root by the modules.</summary>
    public interface IWebContentFileProvider : IFileProvider
    {
    }

    /// <summary>No web content of its own: every file and folder is not found.</summary>
    public class NullWebContentFileProvider : IWebContentFileProvider
    {
        public IFileInfo GetFileInfo(string subpath) => new NotFoundFileInfo(subpath);

        public IDirectoryContents GetDirectoryContents(string subpath) => NotFoundDirectoryContents.Singleton;

        public IChangeToken Watch(string filter) => NullChangeToken.Singleton;
    }
}
