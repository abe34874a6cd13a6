/*
 * Serves read and upkeep endpoints for one server under the controller/action route. Each action
 * builds a named ApiData or ApiResponse envelope and fills it inside try. Any exception is turned
 * into an error state on that same envelope, so callers always get a reply object rather than a
 * failed request. Info and UpdateInfo build a ServerEntity from the host settings, the hosting
 * environment and DeviceHelper. Details, Device and Drives read device figures, and Details also
 * adds the stored server metric. Several actions wrap a synchronous value in Task.FromResult only
 * to keep the async signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MongoDB.Bson;
using MongoDB.Driver;
using Velvidor.Bash;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb.Api.Controllers
{

    [ApiController]
    [Route("[controller]/[action]")]
    public class ServerController : BaseController<ServerController>
    {
        public ServerController(BaseServices services, Microsoft.Extensions.Logging.ILogger<ServerController> logger) : base(services, logger)
        {
        }

        [HttpGet]
        public async Task<ApiData<ServerInfo>> Info()
        {
            // The name given here tags the reply kind and is carried in the envelope whether the
            // call succeeds or fails.
            ApiData<ServerInfo> response = new ApiData<ServerInfo>("server.info");
            try
            {
                Counter(MetricsRegistry.InfoCounter);
                Event("Server.Info.Called");

                // Looks up the stored record by the configured server id. A record is built and
                // stored only when none exists, so later calls return the stored record, not fresh
                // device data.
                var info = await Db.ServerFind(Settings.ServerId);
                if (info == null)
                {
                    info = new ServerEntity();
                    // A freshly generated ObjectId string becomes the document id of the new
                    // record.
                    info.Id = ObjectId.GenerateNewId().ToString();
                    info.ServerId = ServerId;
                    info.ServerName = ServerName;
                    info.EnvirementName = Environment.EnvironmentName;
                    info.ApiVersion = Settings.Version;
                    info.ApiPath = Environment.WebRootPath;
                    // DeviceHelper writes its device fields onto the same entity after the
                    // identity fields are set.
                    DeviceHelper.Info(info);
                    Db.ServerAdd(info);
                }
                response.Data = info;
                response.SetSuccess();
            }
            catch (System.Exception ex)
            {
                // A failure in the lookup or in building the record lands here before Data is
                // assigned, so the error reply carries no server data.
                response.SetError(ex);
            }
            return response;
        }
        [HttpGet]
        public async Task<ApiData<ServerDetails>> Details()
        {
            ApiData<ServerDetails> response = new ApiData<ServerDetails>("server.details");
            try
            {
                ServerDetails model = new ServerDetails();
                DeviceHelper.Info(model);
                // MetricService keeps the current sample in ServerMetric, so the first document
                // there is the latest metric. It is null while that collection is still empty.
                model.Metrics = await Db.ServerMetric.AsQueryable().FirstOrDefaultAsync();
                response.Data = model;
                response.SetSuccess();
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }

        [HttpGet]
        public async Task<ApiData<List<ServerApp>>> Apps()
        {
            var response = new ApiData<List<ServerApp>>("server.apps");
            try
            {
                // Always an empty list; no apps are looked up.
                response.Data = await Task.FromResult<List<ServerApp>>(new List<ServerApp>());
                response.SetSuccess();
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }
        [HttpGet]
        public async Task<ApiResponse> CleanUp(bool all = false)
        {
            // ApiResponse is built without a constructor argument here, so its name is set through
            // the initializer.
            ApiResponse response = new ApiResponse() { Name = "server.cleanup" };
            try
            {
                // The all flag passes straight to the database cleanup and is false when the query
                // omits it.
                await Db.CleanUp(all);
                response.SetSuccess();
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }

        [HttpGet]
        public async Task<ApiData<ServerInfo>> UpdateInfo()
        {
            ApiData<ServerInfo> response = new ApiData<ServerInfo>("server.updateinfo");
            try
            {
                // Unlike Info, a new entity is built and saved on every call, so the stored record
                // takes the current device values. No Id is assigned here.
                var info = new ServerEntity();
                info.ServerId = ServerId;
                info.ServerName = ServerName;
                info.EnvirementName = Environment.EnvironmentName;
                info.ApiVersion = Settings.Version;
                info.ApiPath = Environment.ContentRootPath;
                DeviceHelper.Info(info);
                // The save is awaited before the reply, so a failed save comes back as an error
                // reply.
                await Db.ServerSave(info);

                response.Data = info;
                response.SetSuccess();
            }
            catch (System.Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }


        [HttpGet]
        public async Task<ApiData<string>> UpdateApi()
        {
            ApiData<string> response = new ApiData<string>("server.updateapi");
            try
            {
                var cmd = "wget -qO- " + Settings.UpdateUrl + " | bash -s -- -v xenial-22";
                response.Data = await Task.FromResult<string>(cmd.Bash());
                response.SetSuccess();
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }

        [HttpGet]
        public async Task<ApiData<DeviceMetric>> Device()
        {
            ApiData<DeviceMetric> response = new ApiData<DeviceMetric>("server.device");
            try
            {
                var data = new DeviceMetric();
                // MetricLoad fills the metric in place at call time; it does not read the stored
                // metrics.
                DeviceHelper.MetricLoad(data);
                response.Data = await Task.FromResult<DeviceMetric>(data);
                response.SetSuccess();
            }
            catch (System.Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }
        [HttpGet]
        public async Task<ApiData<List<DeviceDrive>>> Drives()
        {
            ApiData<List<DeviceDrive>> response = new ApiData<List<DeviceDrive>>("server.drives");
            try
            {
                // Drives are read at call time, and an exception from that read becomes an error
                // reply.
                var data = DeviceHelper.Drives();
                response.Data = await Task.FromResult<List<DeviceDrive>>(data);
                response.SetSuccess();
            }
            catch (System.Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }
    }

}
