/*
 * Holds one process-wide semaphore that lets one holder in at a time.
 */
using System.Threading;

namespace Velvidor.Caching;

public  static class CacheLocker
{
    public static SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
}
