/*
 * Exposes recording state over HTTP. List, Changed, Stats and States pass their calls to
 * IRecordService, resolved lazily. StateFiles reads the file system directly instead. It lists the
 * files in one recording status folder and turns each file's name and extension into a RecordFile.
 * The list, or any exception, is wrapped in a SearchResult.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Velvidor.DependencyInjection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using Microsoft.Extensions.Options;

namespace Velvidor.Bbb.HttpApi.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class RecordingController : BaseController<RecordingController>
    {
        public virtual IRecordService Service => ServiceProvider.LazyGetRequiredService<IRecordService>();

        public RecordingController(ILazyServiceProvider serviceProvider) : base(serviceProvider)
        {

        }

        [HttpGet]
        public async Task<SearchResult<RecordView>> List(RecordState state = RecordState.None, int page = 1, int size = 10)
        {
            // Query defaults are page 1, size 10 and RecordState.None. Page and size are passed to
            // the search without checks.
            return await Service.SearchAsync(new RecordSearch () { State = state, PageIndex = page, PageSize = size});
        }

        [HttpGet]
        public async Task<SearchResult<RecordView>> Changed()
        {
            return await Service.Changes();
        }



        [HttpGet]
        public async Task<DataResult<RecordingStats>> Stats()
        {
            return await Service.Stats();
        }
        [HttpGet]
        public async Task<SearchResult<RecordStateView>> States(RecordState state)
        {
            return await Service.States(state);
        }
        [HttpGet]
        public async Task<SearchResult<RecordFile>> StateFiles(string state)
        {
            // The envelope is named for this call, and errors are reported through it instead of
            // being thrown.
            var response = new SearchResult<RecordFile>("recording.statefiles");
            try
            {
                // State becomes part of a folder path, so a value containing '..' or a slash of
                // either kind is refused before any path is built. The ArgumentException is
                // handled by the catch below.
                if (state.Contains("..") || state.IndexOfAny(new[] { '/', '\\' }) >= 0)
                {
                    throw new ArgumentException("Invalid state value.", nameof(state));
                }
                // The value is lower-cased, so state "Processed" looks up
                // "/recording/status/processed". PathService.PathFind resolves that to the folder
                // that is read.
                var data = PathService.PathFind("/recording/status/" + state.ToLower());
                DirectoryInfo dir = new DirectoryInfo(data);
                // GetFiles throws if the folder does not exist, and the catch reports that as an
                // error. Example: a file "abc-presentation.done" gives RecordId "abc", Result
                // "done" and Status set to the folder name. A file with no extension gets Result
                // "notfound". State keeps the caller's original casing.
                var files = dir.GetFiles().Select(t => new RecordFile
                {
                    State = state,
                    RecordId = Path.GetFileNameWithoutExtension(t.FullName).Replace("-presentation", ""),
                    Status = dir.Name,
                    StepTime = t.CreationTime,
                    Result = !string.IsNullOrEmpty(t.Extension) ? t.Extension.Replace(".", "") : "notfound"

                }).ToList();


                response.TotalCount = files.Count;
                response.Items = files;
                response.OnSuccess();


                // Nothing above awaits. This line keeps the method async without changing its
                // result.
                await Task.CompletedTask;
            }
            catch (Exception exc)
            {
                response.OnError(exc);
            }

            return response;

        }
    }
}
