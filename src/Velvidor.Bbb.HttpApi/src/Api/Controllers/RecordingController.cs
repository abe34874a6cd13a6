/*
 * Exposes recording queries and cleanup by passing the request parameters straight to
 * IRecordService. StateFiles also lists the marker files in one status folder and turns each into
 * a RecordFile.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.DependencyInjection;

namespace Velvidor.Bbb.Api.Controllers;

[ApiController]
[Route("[controller]/[action]")]
public class RecordingController : BaseController<RecordingController>
{
    /// <summary>
    /// Resolved through the lazy provider each time the property is read; being virtual, it can be
    /// replaced in a subclass.
    /// </summary>
    public virtual IRecordService Service => this.ServiceProvider.LazyGetRequiredService<IRecordService>();

    public RecordingController(ILazyServiceProvider serviceProvider) 
        : base(serviceProvider)
    {
       

    }

    

    
    [HttpGet]
    public async Task<SearchResult<Record>> List(RecordState state = RecordState.None, int page = 1, int size = 10)
    {
        return await Service.Search(state, page, size);
    }

    [HttpGet]
    public async Task<SearchResult<Record>> Changed()
    {
        return await Service.Changes();
    }

    [HttpGet]
    public async Task<DataResult<Record>> Details(string RecordId)
    {
        return await Service.Details(RecordId);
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
    public async Task<TResult> CleanAll(RecordState state = RecordState.None)
    {
        return await Service.CleanAll(state);
    }

    [HttpGet]
    public async Task<SearchResult<RecordFile>> StateFiles(string state)
    {   
        var result = new SearchResult<RecordFile>("recording.statefiles"); 
        try
        {


            // Accepts only a bare name. Anything with a directory separator, or "." or "..", is
            // rejected, so the lookup stays one level below the status folder. A null state passes
            // this check but fails at ToLower, ending as an error result.
            if (state != Path.GetFileName(state) || state == "." || state == "..")
                throw new ArgumentException("Invalid state", nameof(state));

            // The folder name is lowercased, while the returned State keeps the caller's spelling.
            var _path = PathService.PathFind("/recording/status/" + state.ToLower());
            var _dir = new System.IO.DirectoryInfo(_path);

            // For "abc-presentation.done" this gives RecordId "abc" and Result "done"; a file
            // without an extension gives "notfound". A missing folder throws and becomes an error
            // result.
            var _items = _dir.GetFiles().Select(t => new RecordFile
            {
                State = state,
                RecordId = Path.GetFileNameWithoutExtension(t.FullName).Replace("-presentation",""),
                Status = _dir.Name,
                StepTime = t.CreationTime,
                Result = !string.IsNullOrEmpty(t.Extension) ? t.Extension.Replace(".", ""):"notfound",
            }).ToList();

            result.TotalCount = _items.Count();
            result.Items = _items;
            result.OnSuccess();
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }

        await Task.CompletedTask;
        return result;
    }


}
