/*
 * Gives the same key-addressed access to configured files as the other FilesController, reading
 * the entries from Options.Value. Here View always streams the file as a download, while Download
 * picks by the entry's Type between a download, a redirect to its Url or the raw text. Both catch
 * any exception and return its message as the body. Update and Upload copy an existing file to a
 * timestamped backup, then overwrite it, and report the outcome in a TResult.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velvidor.DependencyInjection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Bbb.ApiModels;
using Velvidor.Bbb.ApiClient;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Velvidor;

namespace Velvidor.Bbb.HttpApi.Controllers
{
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
            try
            {

                // Only the first entry with the key counts. Keys are compared ordinally, so case
                // matters.
                var item = Options.Value.Files.FirstOrDefault(t => t.Key == key);

                if (item != null)
                {
                    if (System.IO.File.Exists(item.Path))
                    {

                        // The whole file is buffered in memory and the file stream closed before
                        // the reply, so a large file is held in memory in full.
                        MemoryStream memory = new MemoryStream();
                        using (FileStream stream = new FileStream(item.Path, FileMode.Open, FileAccess.Read))
                        {
                            await stream.CopyToAsync(memory);
                        }
                        // Rewinds the buffer so the reply is sent from the first byte.
                        memory.Position = 0;
                        // Always text/plain with the file's own name, whatever its extension.
                        return File(memory, "text/plain", Path.GetFileName(item.Path));
                    }
                    else
                    {
                        return Content("Dosya bulunamadı : " + item.Path);
                    }
                }
                else
                {
                    return Content("Dosya kaydı bulunamadı: " + key);
                }
            }
            catch (Exception exc)
            {
                // Any exception, such as a denied read, is returned as its message with an
                // ordinary success status rather than an error status.
                return Content(exc.Message);
            }
        }

        [HttpGet]
        public async Task<IActionResult> Download(string key)
        {
            try
            {

                var item = Options.Value.Files.FirstOrDefault(t => t.Key == key);

                if (item != null)
                {
                    if (System.IO.File.Exists(item.Path))
                    {
                        // Type is compared exactly: "download" in another case falls through to
                        // the text branch.
                        if (item.Type == "Download")
                        {
                            MemoryStream memory = new MemoryStream();
                            using (FileStream stream = new FileStream(item.Path, FileMode.Open, FileAccess.Read))
                            {
                                await stream.CopyToAsync(memory);
                            }
                            memory.Position = 0;
                            return File(memory, "text/plain", Path.GetFileName(item.Path));
                        }
                        else if (item.Type == "View")
                        {
                            // The file must exist even though only the Url is used.
                            return new RedirectResult(item.Url);
                        }
                        else
                        {
                            // -- text like json 
                            var data = System.IO.File.ReadAllText(item.Path);
                            // Any other Type, null included, sends the file's text as the body.
                            return Content(data);
                        }
                    }
                    else
                    {
                        return Content("Dosya bulunamadı : " + item.Path);
                    }
                }
                else
                {
                    return Content("Dosya kaydı bulunamadı: " + key);
                }
            }
            catch (Exception exc)
            {
                return Content(exc.Message);
            }
        }


        [HttpPost]
        public TResult Update()
        {
            FileUpdate model = new FileUpdate();
            model.Key = Request.Form["Key"];
            model.Content = Request.Form["Content"];
            model.User = Request.Form["User"];

            var response = new TResult();
            try
            {

                var item = Options.Value.Files.FirstOrDefault(t => t.Key == model.Key);

                if (item != null)
                {
                    if (System.IO.File.Exists(item.Path))
                    {
                        // The backup name is the path, the cleaned user, a timestamp and .bak,
                        // joined by underscores. File.Copy does not overwrite, so a name clash
                        // throws, the catch reports an error, and the file stays unchanged.
                        System.IO.File.Copy(item.Path, item.Path + "_" + BackupUserPart(model.User) + "_" + DateTime.Now.ToStringFull() + ".bak");
                    }
                    // Replaces the whole content or creates the file; a null Content writes an
                    // empty file.
                    System.IO.File.WriteAllText(item.Path, model.Content);
                    response.OnSuccess("Dosya güncellendi");
                }
                else
                {
                    response.OnWarning("Dosya kaydı bulunamadı !");
                }

            }
            catch (Exception exc)
            {
                // A failure during the backup or the write ends here, so the reply is an error and
                // carries no success message.
                response.OnError(exc);
            }
            return response;
        }

        [HttpPost]
        [RequestSizeLimit(40000000)]
        [EnableCors("TPolicy")]
        public TResult Upload(string key, string user)
        {
            var response = new TResult();

            try
            {
                List<IFormFile> files = Request.Form.Files.ToList();

                if (files != null && files.Count > 0)
                {

                    var item = Options.Value.Files.FirstOrDefault(t => t.Key == key);
                    if (item != null)
                    {

                        if (System.IO.File.Exists(item.Path))
                        {
                            // Same backup naming as Update; a clash with an existing backup throws
                            // before the upload is written.
                            System.IO.File.Copy(item.Path, item.Path + "_" + BackupUserPart(user) + "_" + DateTime.Now.ToStringFull() + ".bak");
                        }

                        // Only the first uploaded file is written; any others are ignored.
                        IFormFile file = files[0];
                        // FileMode.Create truncates an existing file, so the upload replaces it
                        // completely.
                        using (FileStream stream = new FileStream(item.Path, FileMode.Create))
                        {
                            file.CopyTo(stream);
                        }

                        response.OnSuccess("Dosya güncellendi");
                    }
                    else
                    {
                        response.OnWarning("Dosya kaydı bulunamadı !");
                    }

                }
                else
                {
                    response.OnWarning("Yüklenecek dosya bulunamadı !");
                }
            }
            catch (Exception exc)
            {
                response.OnError(exc);
            }
            return response;
        }

        /// <summary>
        /// Null or empty comes back unchanged, and concatenation turns it into an empty part, so a
        /// backup without a user has two underscores before the timestamp. Slash and backslash are
        /// replaced as well as the platform's invalid characters, so "a\b" becomes "a_b" even where
        /// a backslash is allowed in file names.
        /// </summary>
        private static string BackupUserPart(string user)
        {
            if (string.IsNullOrEmpty(user))
            {
                return user;
            }
            var invalid = Path.GetInvalidFileNameChars();
            return new string(user.Select(c => invalid.Contains(c) || c == '/' || c == '\\' ? '_' : c).ToArray());
        }

        private string GetContentType(string path)
        {
            var types = GetMimeTypes();
            var ext = Path.GetExtension(path).ToLowerInvariant();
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
}
