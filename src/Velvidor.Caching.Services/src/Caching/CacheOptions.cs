/*
 * Settings the cache services receive through IOptions; when CacheEnable is false, both services
 * skip the cache.
 */
using System;

namespace Velvidor.Caching;

public class CacheOptions
{
    public bool CacheEnable { get; set; } = true;
    public bool Distributed { get; set; } = false;
    public CacheType CacheType { get; set; } = CacheType.Memory;
}
