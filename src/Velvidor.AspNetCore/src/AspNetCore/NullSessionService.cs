using System.Security.Claims;
using System.Text.Json;
using Microsoft.AspNetCore.Http;

namespace Velvidor.AspNetCore
{
    /// <summary>The session service when sessions are off: nothing is kept, and a value asked with a loader is loaded each time.</summary>
    public class NullSessionService : ISessionService
    {
        public ClaimsPrincipal Principal => null;
        public bool IsAvailable => false;
        public string Id => null;
        public IEnumerable<string> Keys => [];
        public bool Exists(string key) => false;
        public T Get<T>(string key) => default;
        public T Get<T>(string key, Func<T> call) => call();
        public void Set<T>(string key, T value) { }
        public bool Remove(string key) => false;
        public void Clear() { }
    }

    /// <summary>Session values of any type, kept as JSON.</summary>
    public static class SessionJsonExtensions
    {
        public static T Get<T>(this ISession session, string key)
        {
            var json = session.GetString(key);
            return json == null ? default : JsonSerializer.Deserialize<T>(json);
        }

        public static void Set<T>(this ISession session, string key, T value) => session.SetString(key, JsonSerializer.Serialize(value));
    }
}
