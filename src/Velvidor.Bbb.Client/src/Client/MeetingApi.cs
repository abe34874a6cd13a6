/*
 * Refit builds an HTTP client from this interface for the meeting endpoints; each call sends its
 * attribute's request and deserializes the reply into the declared wrapper type.
 */
namespace Velvidor.Bbb.Client
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Refit;
    using Velvidor.Bbb.ApiClient;

    public interface MeetingApi
    {
       

        [Get("/velvidor/meeting/list")]
        Task<ApiList<Meeting>> List();
        [Get("/velvidor/meeting/listdetails")]
        Task<ApiList<MeetingDetails>> ListDetails();

        /// <summary>
        /// MeetingId has no placeholder in the route, so Refit sends it as a query parameter.
        /// </summary>
        [Get("/velvidor/meeting/details")]
        Task<ApiData<MeetingDetails>> Details(string MeetingId);

        [Get("/velvidor/meeting/running")]
        Task<ApiData<bool>> Running(string MeetingId);

        [Post("/velvidor/meeting/create")]
        Task<ApiData<Meeting>> Create([Body] Velvidor.Bbb.ApiClient.CreateParameter create);
    }
}
