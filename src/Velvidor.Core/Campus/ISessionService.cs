using System.Security.Claims;

namespace Velvidor.Web
{
    /// <summary>The user's session: the signed-in principal and values kept between requests.</summary>
    public interface ISessionService
    {
        ClaimsPrincipal Principal { get; }
        bool IsAvailable { get; }
        string Id { get; }
        IEnumerable<string> Keys { get; }
        bool Exists(string key);
        T Get<T>(string key);
        T Get<T>(string key, Func<T> call);
        void Set<T>(string key, T value);
        bool Remove(string key);
        void Clear();
    }
}
