/*
 * Provides a base HTTP client for a JSON service whose root is Url. Every request goes through
 * SendAsync, which calls the subclass's Auth first and sends nothing when it returns false. The
 * reply is wrapped in an APResult: the parsed body on success, a warning holding the status and
 * body text on a non-success status, or the caught exception. Subclasses hook Warn and Error to
 * log, and use the typed Get, Post and Delete helpers. The async forms return tasks, and the sync
 * forms block on them.
 */
using System.Net.Http;
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.Logging;

namespace Velvidor.Perculus3
{
    /// <summary>
    /// HTTP base of the Perculus3 client: signs in (Auth), sends JSON to the service under Url and
    /// turns each reply into an APResult (data on success, a warning with status and body otherwise).
    /// </summary>
    public abstract class Perculus3ClientBase
    {
        /// <summary>
        /// Kept for subclasses; no method here writes to it.
        /// </summary>
        protected ILogger Logger;

        public string Url { get; }
        public string ClientId { get; set; }
        public HttpClient Client { get; }

        protected Perculus3ClientBase(ILogger logger, string url)
        {
            Logger = logger;
            Url = url?.TrimEnd('/');
            Client = new HttpClient { BaseAddress = new Uri(Url + "/") };
        }

        public abstract bool Auth();

        /// <summary>
        /// Empty hooks that subclasses override to record a failed status or an exception.
        /// </summary>
        public virtual void Warn(string method, HttpResponseMessage response) { }

        public virtual void Error(string method, Exception ex) { }

        public async Task<T> ContentData<T>(HttpContent content)
        {
            var text = await content.ReadAsStringAsync();
            // A string reply that is not JSON-quoted is returned as raw text: "ok" stays ok. A
            // quoted reply such as "ok" in quotes goes through the JSON parser and loses its
            // quotes. An empty body yields default(T).
            if (typeof(T) == typeof(string) && !text.StartsWith('"')) return (T)(object)text;
            return string.IsNullOrEmpty(text) ? default : JsonSerializer.Deserialize<T>(text);
        }

        async Task<APResult<T>> SendAsync<T>(HttpMethod method, string path, object body)
        {
            // The result starts as not successful with the status "none", and each branch below
            // sets it.
            var result = new APResult<T>(false, "none");
            try
            {
                // Auth runs before every request. When it returns false, the result is marked
                // denied and no HTTP call is made.
                if (!Auth())
                {
                    result.Denied();
                    return result;
                }
                using var request = new HttpRequestMessage(method, path);
                if (body != null)
                    request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
                using var response = await Client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    result.OnSuccess(await ContentData<T>(response.Content));
                }
                else
                {
                    // Calls the Warn hook and then stores the status name and body, for example
                    // "NotFound:" followed by the body text.
                    Warn(method + " " + path, response);
                    result.OnWarn(response.StatusCode + ":" + await response.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                Error(method + " " + path, ex);
                // Exceptions from Auth, sending or JSON parsing all end here, so callers get an
                // APResult and never an exception.
                result.OnError(ex);
            }
            return result;
        }

        public Task<APResult<TOut>> TPostAsync<TIn, TOut>(string path, TIn body) => SendAsync<TOut>(HttpMethod.Post, path, body);

        public Task<APResult<T>> TGetAsync<T>(string path) => SendAsync<T>(HttpMethod.Get, path, null);

        /// <summary>
        /// The sync helpers wait on .Result of the async versions.
        /// </summary>
        public APResult<TOut> TPost<TIn, TOut>(string path, TIn body) => TPostAsync<TIn, TOut>(path, body).Result;

        public APResult<T> TGet<T>(string path) => TGetAsync<T>(path).Result;

        /// <summary>
        /// Reads the reply as a string, and the typed result is returned as a plain APResult.
        /// </summary>
        public APResult TDelete(string path) => SendAsync<string>(HttpMethod.Delete, path, null).Result;
    }
}
