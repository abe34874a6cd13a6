/*
 * Contract for reading the calling client's browser, IP address and device.
 */
namespace Velvidor.AspNetCore.WebClientInfo
{
    public interface IWebClientInfoProvider
    {
        public string BrowserInfo { get; }

        public string ClientIpAddress { get; }

        public string DeviceInfo { get; }
    }
}
