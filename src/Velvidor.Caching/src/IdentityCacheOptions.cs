using System;

namespace Velvidor.Caching
{
    /// <summary>
    /// Identity data defaults to memory caching, and its keys start with "VelvidorIdentity_".
    /// </summary>
    public class IdentityCacheOptions
    {
        public CacheType CacheType { get; set; } = CacheType.Memory;
        public bool OperationalStore { get; set; } = false;
        public string KeyPrefix { get; set; } = "VelvidorIdentity_";
    }
}
