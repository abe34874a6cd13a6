/*
 * Reads server metrics from three sources. Today lists the live metric store through Db and
 * projects it to ServerMetric. Day reads one day's JSON file from the metrics folder. Current
 * takes the first document of the ServerMetric collection. Clean asks Db to empty the metrics.
 * Every action catches exceptions into the response instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MongoDB.Driver;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb.Api.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class MetricController : BaseController<MetricController>
    {
        public MetricController(BaseServices services, Microsoft.Extensions.Logging.ILogger<MetricController> logger) : base(services, logger)
        {
        }

        [HttpGet]
        public async Task<ApiData<List<ServerMetric>>> Today()
        {
            var response = new ApiData<List<ServerMetric>>("metric.today");
            try
            {
                var data = await Db.MetricList();
                // The fetched list is wrapped as IQueryable so that ProjectTo can map it to
                // ServerMetric.
                response.Data = ProjectTo<ServerMetric>(data.AsQueryable()).ToList();
                response.SetSuccess();
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }
        [HttpGet]
        public async Task<ApiData<List<ServerMetric>>> Day(DateTime day)
        {
            var response = new ApiData<List<ServerMetric>>("metric.today");
            try
            {
                var path_files = PathService.PathFind("/metrics/");
                // The file name is the year, month and day as four, two and two digits joined by
                // underscores, then .json. A missing file throws, and the action returns an error
                // response.
                var path_file = path_files + day.ToString("yyyy_MM_dd") + ".json";
                var data = System.IO.File.ReadAllText(path_file);
                // JsonSerializer runs with default options, so property names in the file must
                // match ServerMetric's with the same casing.
                response.Data = JsonSerializer.Deserialize<List<ServerMetric>>(data);
                response.SetSuccess();
                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }


        [HttpGet]
        public async Task<ApiData<ServerMetric>> Current()
        {
            var response = new ApiData<ServerMetric>("metric.current");
            try
            {
                // Takes the first document in the collection's natural order, with no sort. An
                // empty collection gives null Data, which still counts as success.
                response.Data = await Db.ServerMetric.AsQueryable().FirstOrDefaultAsync();
                response.SetSuccess();
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }

        [HttpGet]
        public async Task<ApiResponse> Clean()
        {
            ApiResponse response = new ApiResponse() { Name = "metric.clean" };
            try
            {
                await Db.MetricsClean();
                response.SetSuccess();
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }
    }
}
