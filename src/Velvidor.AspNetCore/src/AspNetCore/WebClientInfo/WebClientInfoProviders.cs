using Microsoft.AspNetCore.Http;

namespace Velvidor.AspNetCore.WebClientInfo
{
    /// <summary>Outside a web request: nothing is known of the client.</summary>
    public class NullWebClientInfoProvider : IWebClientInfoProvider
    {
        public string BrowserInfo => null;

        public string ClientIpAddress => null;

        public string DeviceInfo => null;
    }

    /// <summary>Reads the client of the current request: its User-Agent, remote address and the device part of the User-Agent.</summary>
    public class HttpContextWebClientInfoProvider(IHttpContextAccessor accessor) : IWebClientInfoProvider
    {
        public string BrowserInfo => accessor.HttpContext?.Request.Headers.UserAgent.ToString();

        public string ClientIpAddress => accessor.HttpContext?.Connection.RemoteIpAddress?.ToString();

        /// <summary>The platform in the User-Agent's first parentheses ("Windows NT 10.0; Win64; x64"), or null.</summary>
        public string DeviceInfo
        {
            get
            {
                var agent = BrowserInfo ?? "";
                int start = agent.IndexOf('('), end = start < 0 ? -1 : agent.IndexOf(')', start);
                return end > start + 1 ? agent[(start + 1)..end] : null;
            }
        }
    }
}
