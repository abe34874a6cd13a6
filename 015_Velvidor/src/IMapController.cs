namespace Velvidor;

/// <summary>
/// Needs only the mapper, so it does not extend IController.
/// </summary>
public interface IMapController
{
    AutoMapper.IMapper Mapper { get; }
}
