/*
 * Exposes meeting queries and meeting creation as HTTP actions routed by controller and action
 * name. The query actions pass their call to IMeetingService, which is resolved through the lazy
 * service provider. Each returns the service's result unchanged. Live, List and ListDetails are
 * fixed searches with preset filters. Create is different: it calls the meeting API client
 * directly with the configured Url and Secret. It then wraps either the client's reply or the
 * exception in an ApiData envelope.
 */
using System;
using System.Threading.Tasks;
using Velvidor.DependencyInjection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Bbb.ApiClient;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;

namespace Velvidor.Bbb.HttpApi.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class MeetingController : BaseController<MeetingController>
    {
        /// <summary>
        /// Resolved through the lazy service provider rather than taken in the constructor. It is
        /// virtual so a subclass can supply another service.
        /// </summary>
        public virtual IMeetingService Service => ServiceProvider.LazyGetRequiredService<IMeetingService>();

        public MeetingController(ILazyServiceProvider serviceProvider) : base(serviceProvider)
        {

        }

        [HttpPost]
        public async Task<SearchResult<MeetingView>> Search(MeetingSearch search)
        {
            return await Service.SearchAsync(search);
        }

        [HttpGet]
        public async Task<SearchResult<MeetingView>> Live()
        {
            // Ended = false limits the search to meetings that have not ended. Every other filter
            // keeps its default.
            return await Service.SearchAsync(new MeetingSearch() { Ended = false });
        }


        [HttpPost]
        public async Task<SearchResult<MeetingDetails>> SearchWithDetails(MeetingSearch search)
        {
            return await Service.SearchWithDetailsAsync(search);
        }
        [HttpGet]
        public async Task<DataResult<MeetingDetails>> Details(string MeetingId)
        {
            return await Service.DetailsAsync(MeetingId);
        }
        [HttpGet]
        public async Task<DataResult<MeetingDetails>> External(string ExternalId)
        {
            return await Service.ExternalAsync(ExternalId);
        }
        [HttpGet]
        public async Task<DataResult<bool>> IsRunning(string MeetingId)
        {
            return await Service.IsRunningAsync(MeetingId);
        }

        [HttpPost]
        public async Task<ApiData<ApiModels.Meeting>> Create([FromBody] CreateParameter prm)
        {
            // The envelope is created before the call, so a failure still returns a response that
            // carries this call name.
            var response = new ApiData<ApiModels.Meeting>("meeting.create");
            try
            {
                // A new client is built on every request from the bound options. Options is not
                // declared here and comes from the base controller.
                var apiClient = new ApiClient.ApiClient(Options.Value.Url, Options.Value.Secret);
                var mResp = await apiClient.MeetingCreate(prm);
                response.LoadResponseData(mResp);
            }
            catch (Exception exc)
            {
                // The exception is recorded in the envelope instead of propagating, so the caller
                // gets a response body either way.
                response.SetError(exc, null, "error");
            }

            return response;
        }


        /// <summary>
        /// AllowAnonymous lets this action and ListDetails run without authentication. The empty
        /// MeetingSearch applies no filters beyond its defaults.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public async Task<SearchResult<MeetingView>> List()
        {
            return await Service.SearchAsync(new MeetingSearch());
        }

        [HttpGet]
        [AllowAnonymous]
        public async Task<SearchResult<MeetingDetails>> ListDetails()
        {
            return await Service.SearchWithDetailsAsync(new MeetingSearch());
        }


    }
}
