/*
 * Serves recording information. List, Details, Stats and States return the Db layer's envelopes
 * unchanged; List defaults to the Processed state, page 1 and size 10. StateFiles instead lists
 * the files of one status folder on disk and turns each file name into a RecordFile.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb.Api.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class RecordingController : BaseController<RecordingController>
    {
        public RecordingController(BaseServices services, Microsoft.Extensions.Logging.ILogger<RecordingController> logger) : base(services, logger)
        {
        }

        [HttpGet]
        public async Task<ApiList<Record>> List(RecordState state = RecordState.Processed, int page = 1, int size = 10)
        {
            // page and size pass straight to RecordList; this action sets no bounds on them.
            var response = await Db.RecordList(state, page, size);
            return response;
        }

        [HttpGet]
        public async Task<ApiData<Record>> Details(string RecordId)
        {
            var response = await Db.RecordDetails(RecordId);
            return response;
        }

        [HttpGet]
        public async Task<ApiData<RecordingStats>> Stats()
        {
            var response = await Db.RecordingStats();
            return response;
        }

        [HttpGet]
        public async Task<ApiList<RecordStateView>> States(RecordState state)
        {
            var response = await Db.RecordStates(state);
            return response;
        }

        [HttpGet]
        public async Task<ApiList<RecordFile>> StateFiles(string state)
        {
            var response = new ApiList<RecordFile>("recording.statefiles");
            try
            {
                // The folder name is lower-cased, but each RecordFile keeps the caller's original
                // spelling in State.
                var stateName = state.ToLower();
                // Names containing a slash or backslash, and the names . and .., are rejected, so
                // the lookup stays one folder below /recording/status/.
                if (stateName.IndexOfAny(new[] { '/', '\\' }) >= 0 || stateName == "." || stateName == "..")
                {
                    throw new ArgumentException("invalid state name", nameof(state));
                }
                var folder = PathService.PathFind("/recording/status/" + stateName);
                var d = new DirectoryInfo(folder);
                // For each file, RecordId is the name without its extension and without
                // -presentation. Status is the folder name, StepTime the file's creation time, and
                // Result the extension without its dot, or notfound when there is none. For
                // example, abc-presentation.done gives RecordId abc and Result done. A missing
                // folder throws, and the action returns an error response.
                var list = d.GetFiles().Select(t => new RecordFile()
                {
                    State = state,
                    RecordId = Path.GetFileNameWithoutExtension(t.FullName).Replace("-presentation", ""),
                    Status = d.Name,
                    StepTime = t.CreationTime,
                    Result = !String.IsNullOrEmpty(t.Extension) ? t.Extension.Replace(".", "") : "notfound"
                }).ToList();

                // Total counts every file in the folder, because nothing is paged.
                response.Total = list.Count;
                response.Data = list;

                response.SetSuccess();
                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                response.SetError(ex);
            }
            return response;
        }

    }
}
