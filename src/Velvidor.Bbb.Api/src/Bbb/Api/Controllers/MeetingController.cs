/*
 * Exposes meeting data through GET actions and meeting creation through POST, at routes made of
 * controller and action name, such as GET Meeting/Details. List actions return whatever the Db
 * layer builds. The single-meeting actions wrap the Db result in an ApiData envelope, marked as
 * success, as a not-found warning or with the caught exception. Create bypasses Db: it calls the
 * meeting server through a new ApiClient built from the configured Url and Secret, and maps the
 * reply into the envelope.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Bbb.ApiClient;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb.Api.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class MeetingController : BaseController<MeetingController>
    {
        public MeetingController(BaseServices services, Microsoft.Extensions.Logging.ILogger<MeetingController> logger) : base(services, logger)
        {
        }

        [HttpGet]
        public async Task<ApiList<Meeting>> List()
        {
            // There is no try/catch here, so an exception from MeetingList propagates to the
            // pipeline instead of being folded into the list.
            var data = await Db.MeetingList();
            return data;
        }

        [HttpGet]
        public async Task<ApiList<MeetingDetails>> ListDetails()
        {
            var data = await Db.MeetingListDetails();
            return data;
        }

        [HttpGet]
        public async Task<ApiData<MeetingDetails>> Details(string MeetingId)
        {
            // The string names the operation in the envelope, and each action uses its own.
            var response = new ApiData<MeetingDetails>("meeting.details");
            try
            {
                response.Data = await Db.MeetingDetails(MeetingId);
                // A null result is not an error: it becomes a warning with Data left null.
                if (response.Data != null)
                {
                    response.SetSuccess();
                }
                else
                {
                    response.SetWarning("meeting not found !");
                }
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }
        [HttpGet]
        public async Task<ApiData<MeetingDetails>> External(string ExternalId)
        {
            var response = new ApiData<MeetingDetails>("meeting.external");
            try
            {
                // Looks the meeting up by the caller's external id instead of the meeting id; the
                // outcomes are the same as in Details.
                response.Data = await Db.MeetingExternal(ExternalId);
                if (response.Data != null)
                {
                    response.SetSuccess();
                }
                else
                {
                    response.SetWarning("meeting not found !");
                }
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }
        [HttpGet]
        public async Task<ApiData<bool>> Running(string MeetingId)
        {
            var response = new ApiData<bool>("meeting.running");
            try
            {
                // A Data of false still counts as success; only an exception marks the response as
                // an error.
                response.Data = await Db.MeetingIsRunning(MeetingId);
                response.SetSuccess();
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }

        [HttpPost]
        public async Task<ApiData<Meeting>> Create([FromBody] CreateParameter prm)
        {
            ApiData<Meeting> response = new ApiData<Meeting>("meeting.create");
            try
            {
                // A new client is built per call from Settings, so the Url and Secret are read
                // when the request arrives.
                var ApiClient = new Velvidor.Bbb.ApiClient.ApiClient(Settings.Url, Settings.Secret);
                MeetingCreate meetingData = await ApiClient.MeetingCreate(prm);
                // The created meeting is mapped to an ApiData<Meeting>, which is then loaded into
                // this response.
                response.LoadResponseData(Mapper.Map<ApiData<Meeting>>(meetingData));
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }
    }
}
