/*
 * Refit client for server data (info, details, apps, device metrics and drives), plus update and
 * clean-up calls, all sent as GET requests.
 */
namespace Velvidor.Bbb.Client
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Refit;

    public interface ServerApi
    {
       

        [Get("/velvidor/server/info")]
        Task<ApiData<ServerInfo>> Info();

        [Get("/velvidor/server/details")]
        Task<ApiData<ServerDetails>> Details();

        [Get("/velvidor/server/apps")]
        Task<ApiData<List<ServerApp>>> Apps();

        [Get("/velvidor/server/Device")]
        Task<ApiData<DeviceMetric>> Device();

        [Get("/velvidor/server/Drives")]
        Task<ApiData<List<DeviceDrive>>> Drives();

        [Get("/velvidor/server/UpdateInfo")]
        Task<ApiData<ServerInfo>> UpdateInfo();

        [Get("/velvidor/server/UpdateApi")]
        Task<ApiData<string>> UpdateApi();

        /// <summary>
        /// all is absent from the route, so Refit appends it as a query parameter; it is false
        /// unless the caller passes true.
        /// </summary>
        [Get("/velvidor/server/CleanUp")]
        Task<ApiResponse> CleanUp(bool all=false);
    }
}
