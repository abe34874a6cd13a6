/*
 * Three small controllers. RecordsController takes the REST actions from EntityController and adds
 * Rename. MeetingsTableController hands a DataTables form post to the meeting service.
 * UploadController sends the request's form files to the file service.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.AspNetCore.Controllers;
using Velvidor.AspNetCore.Mvc;
using Velvidor.AspNetCore.Storage;
using Velvidor.Bbb;
using Velvidor.DependencyInjection;
using Velvidor.Ef;

namespace Velvidor.Examples.Host;

/// <summary>The REST EntityController (071) over P1's record service, and a patch update on P1's context.</summary>
public class RecordsController(ILazyServiceProvider serviceProvider)
    : EntityController<IRecordService, RecordSearch, RecordView, RecordEdit, RecordEdit, string>(serviceProvider)
{
    /// <summary>
    /// The context is resolved only when Rename runs. The update targets rows whose RecordId equals
    /// id, sets Name, and returns the integer that ExecutePatchUpdateAsync yields.
    /// </summary>
    [HttpPost]
    public async Task<int> Rename(string id, string name)
        => await ServiceProvider.LazyGetRequiredService<BbbContext>().Record.Where(r => r.RecordId == id)
            .ExecutePatchUpdateAsync(b => b.SetProperty(r => r.Name, name));
}

/// <summary>DataTables paging (032) over P1's meeting search.</summary>
[Route("meetings/table")]
public class MeetingsTableController(IMeetingService meetings) : ControllerBase
{
    [HttpPost]
    public Task<IActionResult> Table([FromForm] DTableModel<MeetingSearch, MeetingView> model) => meetings.DTableAsync(model);
}

/// <summary>Uploads through HttpFileService (022); UseCynoLortorage serves them back.</summary>
[Route("upload")]
public class UploadController(IHttpFileService files) : ControllerBase
{
    [HttpPost]
    public Task<List<UploadResult>> Upload(string container)
        => files.UploadsAsync(new StorageUpload { Container = container, AllowedExtensions = [".txt", ".pdf"], Files = Request.Form.Files.ToList() });
}
