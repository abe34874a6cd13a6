/*
 * Names the caching module and registers the IMemoryCache that MemoryCacheService receives through
 * its constructor.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor;

/// <summary>
/// 缓存模块
/// </summary>
public class VelvidorCaching : VelvidorModule
{
    public override string Name => "Velvidor.Caching";

    public override void Services(ServiceContext context)
    {
        context.Services.AddMemoryCache();
    }
}
