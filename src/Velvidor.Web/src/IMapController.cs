/*
 * Exposes only an AutoMapper mapper, for code that needs nothing else.
 */
namespace Velvidor;

public interface IMapController
{
    global::AutoMapper.IMapper Mapper { get; }
}
