/*
 * Serves, rewrites and replaces files listed in the configured Files entries, each addressed by
 * its key rather than by a path from the request. View picks by the entry's Type: a download, a
 * redirect to its Url, or the raw text. Download always streams the file. Update and Upload first
 * copy an existing file to a backup named after the user and the time, then overwrite it. A
 * missing entry or file gives a plain text message, and write errors come back in a TResult.
 */
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using Velvidor.AspNetCore.Tasking;
using Velvidor.DependencyInjection;

namespace Velvidor.Bbb.Api.Controllers;

[ApiController]
[EnableCors("TPolicy")]
[Route("[controller]/[action]")]
public class FilesController : BaseController<FilesController>
{
    public FilesController(ILazyServiceProvider serviceProvider) : base(serviceProvider)
    {

    }

    [HttpGet]
    public async Task<IActionResult> View(string key)
    {
        // Only the first entry with a matching key is used. Keys are compared ordinally, so case
        // matters.
        var file = this.Options.Files.FirstOrDefault(t => t.Key == key);
        if (file != null)
        {
            if (System.IO.File.Exists(file.Path))
            {
                if(file.Type == "Download")
                {
                    // The file is copied whole into memory and the source stream is closed before
                    // the reply is built, so no file handle is held while the reply is sent.
                    var memory = new MemoryStream();
                    using (var stream = new FileStream(file.Path, FileMode.Open, FileAccess.Read))
                    {
                        await stream.CopyToAsync(memory);
                    }

                    // Rewinds the buffer; without this the reply would start at the end and carry
                    // no bytes.
                    memory.Position = 0;

                    // Sent as text/plain with the file's own name, whatever its extension.
                    return this.File(memory, "text/plain", Path.GetFileName(file.Path));
                }
                if(file.Type == "View")
                {

                    // For View entries the file only has to exist. The client is redirected to the
                    // entry's Url and the file is not read.
                    return new RedirectResult(file.Url);
                }

                // Any other Type, null included, returns the file's text as the body.
                var text = System.IO.File.ReadAllText(file.Path);
                return this.Content(text);
                
            }
            return this.Content("Dosya bulunamadı : " + file.Path);
        }
        return this.Content("Dosya kaydı bulunamadı: " + key);
    }

    [HttpGet]
    public async Task<IActionResult> Download(string key)
    {
        var file = this.Options.Files.FirstOrDefault(t => t.Key == key);
        if (file != null)
        {
            if (System.IO.File.Exists(file.Path))
            {
                var memory = new MemoryStream();
                using (var stream = new FileStream(file.Path, FileMode.Open, FileAccess.Read))
                {
                    await stream.CopyToAsync(memory);
                }

                memory.Position = 0;

                return this.File(memory, "text/plain", Path.GetFileName(file.Path));
            }
            return this.Content("Dosya bulunamadı : "+ file.Path);
        }
        return this.Content("Dosya kaydı bulunamadı: " + key);
    }

    [HttpPost]
    public TResult Update()
    {
        var model = new FileUpdate();
        model.Key = Request.Form["Key"];
        model.Content = Request.Form["Content"];
        model.User = Request.Form["User"];

        var result = new TResult();
        try
        {
            var file = this.Options.Files.FirstOrDefault(t => t.Key == model.Key);
            if (file != null)
            {

                if (System.IO.File.Exists(file.Path))
                {
                    // The backup name is the path, the cleaned user, a timestamp and .bak, joined
                    // by underscores: user "ops/x" gives a name with _ops_x_ before the timestamp.
                    // File.Copy does not overwrite, so a second save with the same user and
                    // timestamp throws. The catch then reports an error, and the file is left
                    // unchanged.
                    System.IO.File.Copy(file.Path,file.Path + "_" + BackupUserPart(model.User) + "_" + DateTime.Now.ToStringFull() + ".bak");
                   
                }

                // Replaces the whole content, creating the file if it did not exist.
                System.IO.File.WriteAllText(file.Path, model.Content);

                result.OnSuccess("Dosya güncellendi");
            }
            else
            {
                result.OnWarning("Dosya kaydı bulunamadı !");
            }
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }


    [HttpPost]
    [RequestSizeLimit(40000000)]
    [EnableCors("TPolicy")]
    public TResult Upload(string key, string user)
    {
        var result = new TResult();
        try
        {
            var files = Request.Form.Files.ToList();
            if (files != null && files.Count > 0)
            {
                var file = this.Options.Files.FirstOrDefault(t => t.Key == key);
                if (file != null)
                {
                    if (System.IO.File.Exists(file.Path))
                    {
                        // Same backup naming as Update; a clash with an existing backup name
                        // throws and stops the upload before anything is written.
                        System.IO.File.Copy(file.Path, file.Path + "_" + BackupUserPart(user) + "_" + DateTime.Now.ToStringFull() + ".bak");

                    }

                    // Only the first uploaded file is written; any others are ignored.
                    var formFile = files[0];

                    
                    // FileMode.Create truncates an existing file, so the upload replaces it byte
                    // for byte.
                    using (var stream = new FileStream(file.Path, FileMode.Create))
                    {
                        formFile.CopyTo(stream);
                    }

                    result.OnSuccess("Dosya güncellendi");
                }
                else
                {
                    result.OnWarning("Dosya kaydı bulunamadı !");
                }
            }
            else
            {
                result.OnWarning("Yüklenecek dosya bulunamadı !");
            }
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }




    /// <summary>
    /// Replaces each character that is invalid in a file name with an underscore, so the user part
    /// cannot add directories to the backup path. For example, "a/b" becomes "a_b". A null or empty
    /// user gives an empty part, so the name holds two underscores in a row.
    /// </summary>
    private static string BackupUserPart(string user)
    {
        if (string.IsNullOrEmpty(user))
        {
            return string.Empty;
        }
        var invalid = Path.GetInvalidFileNameChars();
        return new string(user.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
    }

    private string GetContentType(string path)
    {
        var types = GetMimeTypes();
        var ext = System.IO.Path.GetExtension(path).ToLowerInvariant();
        return types[ext];
    }

    private Dictionary<string, string> GetMimeTypes()
    {
        return new Dictionary<string, string>
        {
            {".txt", "text/plain"},
            {".yml", "text/plain"},
            {".pdf", "application/pdf"},
            {".doc", "application/vnd.ms-word"},
            {".docx", "application/vnd.ms-word"},
            {".xls", "application/vnd.ms-excel"},
            {".xlsx", "application/vnd.openxmlformatsofficedocument.spreadsheetml.sheet"},
            {".png", "image/png"},
            {".jpg", "image/jpeg"},
            {".jpeg", "image/jpeg"},
            {".gif", "image/gif"},
            {".csv", "text/csv"}
        };
    }

}
