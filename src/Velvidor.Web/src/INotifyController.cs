/*
 * Extends the controller contract with a cache service.
 */
using Velvidor.Caching;

namespace Velvidor;

public interface INotifyController : IController
{
    ICacheService Cache { get; }
}
