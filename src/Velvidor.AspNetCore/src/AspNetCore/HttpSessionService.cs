using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Security.Claims;

namespace Velvidor.AspNetCore
{
    /// <summary>
    /// Session service that works on the ASP.NET Core session of the current request, reached
    /// through `IHttpContextAccessor`. Each call reads `Session` again from the current
    /// `HttpContext`, so one instance follows whatever request is active. `Session` is null when no
    /// `HttpContext` exists, so members should be used within a request.
    /// </summary>
    public class HttpSessionService : ISessionService
    {
        public IHttpContextAccessor HCA;
        
        public ISession? Session
        {
            get
            {
                return HCA?.HttpContext?.Session;
            }
        }
     
        public HttpSessionService(IHttpContextAccessor hca)
        {
            HCA = hca;
        }

        public ClaimsPrincipal Principal => HCA.HttpContext.User;

        public bool Exists(string key)
        {
            return Session.TryGetValue(key, out _);
        }

        public T Get<T>(string key)
        {
            return Session.Get<T>(key);
        }

        /// <summary>
        /// Acts as a read-through cache: `call` runs only when the stored value comes back null,
        /// and its result is written to the session so later calls skip the factory.
        /// </summary>
        public T Get<T>(string key, Func<T> call)
        {
            var value = Session.Get<T>(key);
            if (value == null)
            {
                value = call.Invoke();
                Session.Set(key, value);  
            }
            return value;
        }

        public void Set<T>(string key, T value)
        {
            Session.Set(key, value);
        }

        /// <summary>
        /// Returns true whether or not `key` was present.
        /// </summary>
        public bool Remove(string key)
        {
            Session.Remove(key);
            return true;
        }

        public void Clear()
        {
            Session.Clear();
        }

        public bool IsAvailable => Session.IsAvailable;

        public string Id => Session.Id;

        public IEnumerable<string> Keys => Session.Keys;


    }

}
