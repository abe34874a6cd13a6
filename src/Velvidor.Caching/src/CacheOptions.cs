/*
 * Holds general cache settings, defaulting to enabled, non-distributed, in-memory caching.
 */
using System;

namespace Velvidor.Caching
{
    public class CacheOptions
    {
        public bool CacheEnable { get; set; } = true;
        public bool Distributed { get; set; } = false;
        public CacheType CacheType { get; set; } = CacheType.Memory;
    }
}
