/*
 * Holds one process-wide semaphore, with a single slot, that MemoryCacheService waits on around
 * loads.
 */
using System.Threading;

namespace Velvidor.Caching;
public static class CacheLocker
{
    public static SemaphoreSlim _lock = new(1, 1);

}
