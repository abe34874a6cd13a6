/*
 * Exposes meeting queries and meeting creation over HTTP. The read actions pass their arguments to
 * the lazily resolved IMeetingService and return its result unchanged. Create instead builds an
 * ApiClient from the configured Url and Secret and wraps the outcome in an ApiData envelope.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.Bbb.ApiClient;
using Velvidor.Bbb.ApiModels;
using Velvidor.DependencyInjection;



namespace Velvidor.Bbb.Api.Controllers;

[ApiController]
[Route("[controller]/[action]")]
public class MeetingController : BaseController<MeetingController>
{
    public virtual IMeetingService Service => this.ServiceProvider.LazyGetRequiredService<IMeetingService>();

    
    public MeetingController(ILazyServiceProvider serviceProvider) 
        : base(serviceProvider)
    {
       

    }




    [HttpPost] public async Task<SearchResult<MeetingView>> Search(MeetingSearch search)
    {
        return await Service.SearchAsync(search);

    }

    [HttpGet]
    public async Task<SearchResult<MeetingView>> Live()
    {
        // Live is Search with only Ended set to false, so it returns meetings that have not ended.
        var search = new MeetingSearch { Ended = false };
        return await Service.SearchAsync(search);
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
    public async Task<ApiData<Meeting>> Create([FromBody] CreateParameter prm)
    {
        // The envelope is created before the try block so the action always has it to return. Any
        // exception is recorded through SetError and does not surface as an HTTP error.
        var response = new ApiData<Meeting>("meeting.create");
        try
        {

            // A new client is built on every call from the current Options values.
            var client = new ApiClient.ApiClient(this.Options.Url, this.Options.Secret);
            var result = await client.MeetingCreate(prm);
            // On success the client's result is copied into the envelope.
            response.LoadResponseData(result);
        
        }
        catch (Exception e)
        {
            response.SetError(e);
        }

        return response;
    }

}
