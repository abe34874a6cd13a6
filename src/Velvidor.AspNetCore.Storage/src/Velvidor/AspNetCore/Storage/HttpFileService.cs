/*
 * Builds disk paths and public URLs for the current tenant and user, and saves uploaded files into
 * them. Prepare checks the extension, fills in the container template, picks the final name and
 * works out FilePath and FileUrl. Save and SaveAsync call Prepare and write the file only when it
 * succeeded. UploadAsync and UploadsAsync wrap form files and send them through SaveAsync. The
 * tenant and user are read at call time, so results differ per request.
 */
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Velvidor.Storage;
using Velvidor.Tenancy;
using Velvidor.Security;
using Microsoft.AspNetCore.Http;

namespace Velvidor.AspNetCore.Storage;
public class HttpFileService : IHttpFileService
{
    private readonly ICurrentTenant Tenant;
    private readonly ICurrentUser User;
    private readonly IOptions<StorageOptions> Options;
    public HttpFileService(IOptions<StorageOptions> options, ICurrentTenant tenant, ICurrentUser user)
    {
        Options = options;
        Tenant = tenant;
        User = user;
    }
    /// <summary>
    /// Format pattern for the file id and a token. DownladUrl fills the token with a new Guid, so
    /// each call gives a different URL.
    /// </summary>
    public string Download => Options.Value.Endpoint + "/file/download/{0}?token={1}";

    public string DownladUrl(string id ) => string.Format(Download, id, Guid.NewGuid());

    public string Preview => Options.Value.Endpoint + "/file/preview/{0}?token={1}";

    public string PreviewUrl(string id) => string.Format(Preview, id, Guid.NewGuid());





    /// <summary>
    /// With Path "/data" and tenant "acme" this gives "/data/Uploads/acme/". The trailing separator
    /// lets Prepare append the container directly. Tenants without a name share the "host" folder.
    /// </summary>
    public string UploadPath => Path.Combine(Options.Value.Path, "Uploads", Tenant.Name.HasValue() ? Tenant.Name.ToString() : "host") + Path.DirectorySeparatorChar;


    public string UploadUrl => Options.Value.Endpoint + Options.Value.RequestPath +"/Uploads/"+ (Tenant.Name.HasValue() ? Tenant.Name.ToString() : "host")+"/";



    /// <summary>
    /// Fills the placeholders. For example, "{UserId}/docs" becomes "5/docs" for user 5, and
    /// "user/docs" when there is no user id.
    /// </summary>
    public string Format(string path) => path.Replace("{UserId}", User.Id.HasValue? User.Id.ToString() : "user")
        .Replace("{TenantId}", Tenant.Id.HasValue ? Tenant.Id.ToString() : "host");
    /// <summary>
    /// Containers use forward slashes, as in URLs. Only on Windows are these turned into
    /// backslashes for the disk path.
    /// </summary>
    public string Relative(string path)
    {
        if (OperatingSystem.IsWindows())
            path = path.Replace("/", "\\");

        return path;
    }


    /// <summary>
    /// Fills an UploadResult without writing anything. For example, "Photo.JPG" passes with
    /// extensions [".jpg"] because the extension is lowercased first, so the list must hold
    /// lowercase entries with a leading dot.
    /// </summary>
    public UploadResult Prepare(string fileName, string Container, string[] extensions, bool NameGuid = false)
    {
        UploadResult result = new UploadResult { IsSuccess = false, Message = "No action" };
        result.UploadId = Guid.NewGuid();
        result.OriginalName = fileName;
        result.FileName = fileName;
        var upload = result;
        //Check File Extensions
        var ext = Path.GetExtension(upload.FileName).ToLower();
        if (extensions.Contains(ext))
        {
            if (NameGuid)
            {
                //Generate File Name
                upload.FileName = upload.UploadId.ToString() + ext;
            }
            string userpath = Format(Container);
            string path = UploadPath + Relative(userpath);
            // The returned name feeds both FilePath and FileUrl, so the two stay in step.
            upload.FileName = this.FileName(path, upload.FileName);
            upload.FilePath = Path.Combine(path, upload.FileName);
            upload.FileUrl = UploadUrl + userpath + "/" + upload.FileName;
            upload.IsSuccess = true;

            // The folder is created before returning, so callers can open FilePath directly.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        else upload.OnWarning("Desteklenmeyen dosya türü");

        return upload;
    }

    public UploadResult Save(IStorageFile file, string Container, string[] extensions, bool NameGuid = false)
    {
        try
        {
            var upload = Prepare(file.FileName, Container, extensions, NameGuid);
            if (upload.IsSuccess)
            {
                using FileStream fileStream = new FileStream(upload.FilePath, FileMode.Create);
                // The stream was opened with FileMode.Create, so an existing file at FilePath is
                // overwritten.
                file.CopyTo(fileStream);
            }
            return upload;
        }
        catch (Exception ex)
        {

            // A failure in Prepare or the copy comes back as an error result and is not thrown.
            return UploadResult.UploadError(ex);
        }
    }
    public async Task<UploadResult> SaveAsync(IStorageFile file, string Container,string [] extensions, bool NameGuid=false)
    {
        try
        {
            var upload = Prepare(file.FileName, Container,extensions,NameGuid);
            if (upload.IsSuccess)
            {
                using FileStream fileStream = new FileStream(upload.FilePath, FileMode.Create);
                await file.CopyToAsync(fileStream);
            }
            return upload;
        }
        catch (Exception ex)
        {

            return UploadResult.UploadError(ex);
        }
    }


    public async Task<UploadResult> UploadAsync(StorageUpload upload)
    {
        UploadResult result = new UploadResult();
        try
        {
            // Only the first file is saved. With no files, the default UploadResult is returned
            // unchanged.
            if (upload.Files.Count > 0)
            {
                var file = upload.Files[0];
                var wf = new WebStorageFile(file);
                var file_result = await SaveAsync(wf, upload.Container, upload.AllowedExtensions, upload.NameGuid);
                return file_result;
            }


        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }


        return result;
    }
    public async Task<List<UploadResult>> UploadsAsync(StorageUpload upload)
    {
        List<UploadResult> result = new List<UploadResult>();


        try
        {


            if (upload.Files.Count > 0)
            {
                foreach (var file in upload.Files)
                {
                    var wf = new WebStorageFile(file);
                    var ur = await SaveAsync(wf, upload.Container, upload.AllowedExtensions, upload.NameGuid);
                    result.Add(ur);
                }
            }

        }
        catch (Exception ex)
        {
            // An exception here keeps the results already added and appends one error entry.
            result.Add(new UploadResult { IsSuccess = false, Status = ResultStatus.Error, Message = ex.Message });

        }

        return result;
    }
}
