using System;

namespace Velvidor.Caching
{
    /// <summary>
    /// Velvidor Cache Service.
    /// Uygulamada farklı önbellek yapılarının(Cache) bir arada kullanılmasını sağlayan servis
    /// </summary>
    public interface ICacheService
    {
        /// <summary>
        /// Önbellekte ilgili anahtarın var olup olmadığını denetler.
        /// </summary>
        bool Exists(string key);
        /// <summary>
        /// The generic form lets an implementation check by value type as well as by key.
        /// </summary>
        bool Exists<T>(string key);

        /// <summary>
        /// Önbellekten kayıtlı nesneyi okur. Var olmayan kayıtlarda default nesne döner.
        /// </summary>
        T Get<T>(string key);
        /// <summary>
        /// Returns dValue in place of default(T) when the key is absent.
        /// </summary>
        T Get<T>(string key, T dValue);

        /// <summary>
        /// Cachede key varsa geri döndürür yoksa default ile cacheleyerek geri döndürür
        /// </summary>
        T TryGet<T>(string key, Func<T> call);
        /// <summary>
        /// The ts overload caches the produced value for that span, while the plain overload leaves
        /// the lifetime to the implementation.
        /// </summary>
        T TryGet<T>(string key, Func<T> call, TimeSpan ts);

        /// <summary>
        /// The prm string is passed to call, so the producer can build the value from it without
        /// capturing it in a closure.
        /// </summary>
        T TryGet<T>(string key, string prm, Func<string, T> call);
        T TryGet<T>(string key, string prm, Func<string, T> call, TimeSpan ts);

        /// <summary>
        /// Önbellekte nesne oluşturur. Aynı key varsa var olanıın üzerine yazar.
        /// </summary>
        void Set<T>(string key, T value);
        void Set<T>(string key, T value, TimeSpan ts);

        /// <summary>
        /// Önbellekten kaydı siler.
        /// </summary>
        void Remove(string key);

        /// <summary>
        /// Önbelleği temizler.
        /// </summary>
        void Clean();
    }
}

namespace Velvidor
{
    /// <summary>
    /// Members start at 1, so an unset CacheType value of 0 matches no member.
    /// </summary>
    public enum CacheType
    {
        /// <summary>
        /// Ram bellekde saklar. SqlCacheService ile bir arada kullanılması önerilir.
        /// </summary>
        Memory = 1,
        /// <summary>
        /// SqlExtendedServis üzerinden yapılan sql sorgusu önbellekte saklanır.
        /// </summary>
        Sql = 2,
        /// <summary>
        /// Nesne redis önbellekte saklanır.
        /// </summary>
        Redis = 3,
        /// <summary>
        /// Uygulama çalıştığında ortamda hali hazırlda kullanılan caching mekanizmasıyla önbellekleme işlemi yapılır.
        /// </summary>
        Lazy = 4
    }
}
