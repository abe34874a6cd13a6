/*
 * Stores files for the current tenant's company under a per-company folder and records each one as
 * a StorageFile row. FileSave and FilesSave follow the same path for each file: FileTypeId checks
 * the extension, IsInCompanyPath checks the target folder, FileToModel picks a free name and
 * builds the record, the bytes are written, and the row is saved. FileImportAsync registers a file
 * that already sits under the company folder by turning its URL back into a disk path.
 * CompanyPath, set once in the constructor, is the root for every disk path, and Options supplies
 * the public endpoint and storage id. FileMeta runs after saving and may save again to add a
 * duration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using MetadataExtractor;
using MetadataExtractor.Formats.QuickTime;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor;
using Velvidor.Services;
using Velvidor.Data;
using Velvidor.Services.Storage;

namespace Velvidor.Services.Storage
{
    public class StorageService : TenantService<StorageService>, IStorageService
    {
        /// <summary>
        /// Supplies Endpoint for URLs, Path for choosing the root folder, and StorageId for each
        /// new record.
        /// </summary>
        private ITenancyOptions<StorageOptions> Options;
        /// <summary>
        /// Source of the FileType rows used for extension lookups, and the target for new
        /// StorageFile rows.
        /// </summary>
        private IStorageContext Db;

        /// <summary>
        /// Disk paths are built by plain string concatenation onto this value. It ends with a
        /// separator in one constructor branch but not in the other, so appended folder text
        /// normally starts with its own separator.
        /// </summary>
        public string CompanyPath { get; set; }
        /// <summary>
        /// Has no trailing slash. For an endpoint E and company key k it gives E +
        /// "/Files/Uploads/k", and the URLs built in FileToModel share this prefix.
        /// </summary>
        public string CompanyUrl { get { return String.Format(Options.Value.Endpoint + "/Files/Uploads/" + this.CompanyKey); } }

        public string FilesPath(string folder)
        {
            // Only forward slashes are converted, and no separator is inserted. On Windows, "/a/b"
            // becomes CompanyPath + "\a\b".
            return CompanyPath + folder.Replace('/', Path.DirectorySeparatorChar);
        }

        public string FilesUrl(string folder)
        {
            // The folder is appended as given, so callers pass it with a leading "/".
            return CompanyUrl + (folder);
        }

        /// <summary>
        /// Returns the TypeId of the first FileType whose Extensions text contains the file's
        /// extension, ignoring case. It returns null when the name has no extension or nothing
        /// matches. The match is a substring test on the whole Extensions text, so the order of the
        /// loaded rows decides between overlapping entries.
        /// </summary>
        public int? FileTypeId(string file)
        {
            var types = Db.FileType.Where(t => t.Extensions != null).ToList();

            // For "Report.PDF", GetExtension gives ".PDF", which becomes "pdf". A name without an
            // extension gives an empty string and falls through to null.
            string ext = Path.GetExtension(file).Replace(".", "").ToLower();
            if (!String.IsNullOrEmpty(ext))
            {
                var type = types.FirstOrDefault(t => t.Extensions.ToLower().Contains(ext));
                if (type != null)
                {
                    return type.TypeId;
                }
            }

            return null;
        }

        /// <summary>
        /// Both paths go through GetFullPath, so ".." segments are resolved before comparing. The
        /// full path must equal the root or continue with a separator right after it. With a root
        /// of "/u/abc", "/u/abc/x" passes, but "/u/abcd" and "/u/abc/../x" fail.
        /// </summary>
        private bool IsInCompanyPath(string path)
        {
            // The trailing separator is trimmed, so the check works whichever constructor branch
            // set CompanyPath.
            string root = Path.GetFullPath(CompanyPath).TrimEnd('\\', '/');
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                && (full.Length == root.Length || full[root.Length] == '\\' || full[root.Length] == '/');
        }


        public StorageService(TenantServices<StorageService> services,
            ITenancyOptions<StorageOptions> options, IStorageContext db, AppConfiguration app) : base(services)
        {
            this.Options = options;
            this.Db = db;

            // If the application files path differs from the storage option path, the application
            // path is used and a trailing separator is added. For "/data" and key k, that gives
            // "/data/Uploads/k/". Otherwise the option path is used without a trailing separator.
            if(app.FilesPath != Options.Value.Path){
                CompanyPath = Path.Combine(app.FilesPath, "Uploads", this.CompanyKey) + Path.DirectorySeparatorChar;
            }
            else{
                CompanyPath = Path.Combine(Options.Value.Path, "Uploads", this.CompanyKey);
            }
        }

        /// <summary>
        /// Builds an unsaved record for an uploaded form file without touching disk beyond
        /// existence checks. The stored name is lowercased with spaces turned into underscores. If
        /// that name is taken, _1, _2 and so on are added before the extension, so "My Photo.JPG"
        /// becomes "my_photo.jpg" and then "my_photo_1.jpg". It throws UnauthorizedAccessException
        /// if the final path leaves the company folder.
        /// </summary>
        public StorageFile FileToModel(StorageUpload upload, IFormFile pfile, int TypeId)
        {

            // GetFileName drops any directory part in the client-supplied name before normalising
            // it.
            string name = Path.GetFileName(pfile.FileName).ToLower().Replace(' ', '_');
            // Always ends with a separator. A FilesPath of "/docs" becomes "\docs\" on Windows,
            // and an empty FilesPath gives just a separator.
            string folder = (upload.FilesPath + "/").Replace('/', Path.DirectorySeparatorChar);
            // Size is whole kilobytes, truncated: 1500 bytes gives 1. PrintAuto puts the record
            // into print state 1 with a preparing message.
            StorageFile file = new StorageFile()
            {
                CompanyId = this.CompanyId,
                StorageId = Options.Value.StorageId,
                TypeId = TypeId,
                UniqueKey = Guid.NewGuid(),
                Name = pfile.FileName,
                NormalizeName = name,
                Size = (int)(pfile.Length / 1024),
                SourceType = upload.SourceType,
                SourceId = upload.SourceId,
                SourceKey = upload.SourceKey,
                SourceTitle = upload.SourceTitle,
                PrintState = upload.PrintAuto ? 1 : 0,
                PrintMessage = upload.PrintAuto ? "Hazırlanıyor" : null,
                PrintTry = 0,
                Printed = false,
                CountDownload = 0,
                CountUsed = 0,
                Archived = false,
                Deleted = false,
                CUId = this.UserId.Value,
                CUName = this.User.FullName(),
                CDate = DateTime.Now,
                UUId = this.UserId,
                UUName = this.User.FullName(),
                UDate = DateTime.Now

            };

            // Each retry rebuilds the name from the original, so suffixes replace each other
            // instead of piling up as "a_1_2".
            int i = 1;
            var path = CompanyPath + folder + file.NormalizeName;

            while (File.Exists(path))
            {
                file.NormalizeName = Path.GetFileNameWithoutExtension(name) + "_" + i.ToString() + Path.GetExtension(name);
                path = CompanyPath + folder + file.NormalizeName;
                i++;
            }


            // The URL uses FilesPath with forward slashes, while Path uses platform separators.
            // FilesPath "/docs" and name "a.jpg" give the company URL prefix + "/docs/a.jpg".
            file.Url = Options.Value.Endpoint + "/Files/Uploads/" + this.CompanyKey + upload.FilesPath + "/" + file.NormalizeName;
            file.Path = CompanyPath + folder + file.NormalizeName;
            // The containment check runs on the final, suffixed path, so a FilesPath with ".."
            // segments is rejected here even after a free name is found.
            if (!IsInCompanyPath(file.Path))
            {
                throw new UnauthorizedAccessException("Geçersiz dosya yolu");
            }

            return file;
        }

 
        /// <summary>
        /// Builds an unsaved record for a file already on disk. URL and path are taken as given, no
        /// uniqueness or containment check is done, and Size starts at 0 for the caller to fill in.
        /// </summary>
        public StorageFile FileToModel(StorageImport upload, int TypeId, string path)
        {

            string name = Path.GetFileName(upload.Name).ToLower().Replace(' ', '_');

            StorageFile file = new StorageFile()
            {
                CompanyId = this.CompanyId,
                StorageId = Options.Value.StorageId,
                TypeId = TypeId,
                UniqueKey = Guid.NewGuid(),
                Name = upload.Name,
                NormalizeName = name,
                Size = 0,
                SourceType = upload.SourceType,
                SourceId = upload.SourceId,
                SourceKey = upload.SourceKey,
                SourceTitle = upload.SourceTitle,
                PrintState = 0,
                PrintMessage = null,
                PrintTry = 0,
                Printed = false,
                CountDownload = 0,
                CountUsed = 0,
                Archived = false,
                Deleted = false,
                CUId = this.UserId.Value,
                CUName = this.User.FullName(),
                CDate = DateTime.Now,
                UUId = this.UserId,
                UUName = this.User.FullName(),
                UDate = DateTime.Now,
                Url = upload.Url,
                Path = path,
                Duration = 0,
                PagesCount = 0,
                PagesData = null
            };
            return file;
        }

        /// <summary>
        /// Builds the record with the same naming, suffixing and containment steps as the upload
        /// overload of FileToModel.
        /// </summary>
        public StorageFile FileToModel2(StorageUpload upload, IFormFile pfile, int TypeId)
        {

            string name = Path.GetFileName(pfile.FileName).ToLower().Replace(' ', '_');
            string folder = (upload.FilesPath + "/").Replace('/', Path.DirectorySeparatorChar);
            StorageFile file = new StorageFile()
            {
                CompanyId = this.CompanyId,
                StorageId = Options.Value.StorageId,
                TypeId = TypeId,
                UniqueKey = Guid.NewGuid(),
                Name = pfile.FileName,
                NormalizeName = name,
                Size = (int)(pfile.Length / 1024),
                SourceType = upload.SourceType,
                SourceId = upload.SourceId,
                SourceKey = upload.SourceKey,
                SourceTitle = upload.SourceTitle,
                PrintState = upload.PrintAuto ? 1 : 0,
                PrintMessage = upload.PrintAuto ? "Hazırlanıyor" : null,
                PrintTry = 0,
                Printed = false,
                CountDownload = 0,
                CountUsed = 0,
                Archived = false,
                Deleted = false,
                CUId = this.UserId.Value,
                CUName = this.User.FullName(),
                CDate = DateTime.Now,
                UUId = this.UserId,
                UUName = this.User.FullName(),
                UDate = DateTime.Now

            };

            int i = 1;
            var path = CompanyPath + folder + file.NormalizeName;

            while (File.Exists(path))
            {
                file.NormalizeName = Path.GetFileNameWithoutExtension(name) + "_" + i.ToString() + Path.GetExtension(name);
                path = CompanyPath + folder + file.NormalizeName;
                i++;
            }


            file.Url = Options.Value.Endpoint + "/Files/Uploads/" + this.CompanyKey + upload.FilesPath + "/" + file.NormalizeName;
            file.Path = CompanyPath + folder + file.NormalizeName;
            if (!IsInCompanyPath(file.Path))
            {
                throw new UnauthorizedAccessException("Geçersiz dosya yolu");
            }

            return file;
        }
        /// <summary>
        /// Handles exactly one file and reports every outcome through the returned result rather
        /// than by throwing.
        /// </summary>
        public StorageResult FileSave(StorageUpload upload)
        {
            if (String.IsNullOrEmpty(upload.FilesPath))
            {
                // An empty FilesPath means the company root, so the folder becomes CompanyPath
                // plus a separator.
                upload.FilesPath = "/";
            }

            StorageResult result = new StorageResult() { IsSuccess = false, Message = "none" };

            if (upload.Files == null || upload.Files.Count == 0)
            {
                result.Set(false, "Yüklenecek dosya bulunamadı !");
                return result;
            }

            if (upload.Files.Count > 1)
            {
                result.Set(false, "Yüklenecek birden fazla dosya var, bu işlem çoklu yükleme fonksiyonunu kullanın  !");
                return result;
            }

            var pfile = upload.Files[0];

            // The type is checked before any folder work, so an unsupported file creates nothing
            // on disk.
            int? TypeId = FileTypeId(pfile.FileName);
            if (TypeId.HasValue)
            {
                try
                {
                    // The folder is checked before CreateDirectory, so no directory is created
                    // outside the company folder.
                    string folder = CompanyPath + upload.FilesPath.Replace('/', Path.DirectorySeparatorChar);
                    if (!IsInCompanyPath(folder))
                    {
                        throw new UnauthorizedAccessException("Geçersiz dosya yolu");
                    }
                    if (!System.IO.Directory.Exists(folder))
                    {
                        System.IO.Directory.CreateDirectory(folder);
                    }



                    var file = FileToModel(upload, pfile, TypeId.Value);
                    // FileMode.Create would overwrite a file, but FileToModel has already chosen a
                    // name that did not exist.
                    using (var fileStream = new FileStream(file.Path, FileMode.Create))
                    {
                        pfile.CopyTo(fileStream);
                    }

                    Db.StorageFile.Add(file);
                    Db.SaveChanges();
                    // Runs after SaveChanges because FileMeta may set Duration on the now-tracked
                    // entity and save again.
                    this.FileMeta(file);

                    // A FileId of 0 after saving is treated as a failed insert.
                    if (file.FileId > 0)
                    {
                        result.FileId = file.FileId;
                        result.UniqueKey = file.UniqueKey;
                        result.Url = file.Url;
                        result.Name = file.Name;
                        result.TypeId = file.TypeId;
                        result.OnSuccess("ok");
                    }
                    else
                    {
                        result.Set(false, "Dosya eklenemedi : FileId -> 0");
                    }



                }
                catch (Exception ex)
                {
                    // Path rejections from this method or FileToModel, IO errors and database
                    // errors all end up here as an error result.
                    result.SetError(ex);
                }

            }
            else
            {
                result.Set(false, "Desteklenmeyen dosya türü");
            }

            return result;
        }

        /// <summary>
        /// Acts only on records whose TypeId is 1. It reads the QuickTime movie header, takes the
        /// tag named "Duration" and parses its text as a TimeSpan. A description of "00:01:30"
        /// stores 90 seconds. Failures are logged and swallowed, so a caller's result is never
        /// changed by this method.
        /// </summary>
        public void FileMeta(StorageFile file)
        {
            try
            {
                if (file.TypeId == 1)
                {
                    var tiff = ImageMetadataReader.ReadMetadata(file.Path).OfType<QuickTimeMovieHeaderDirectory>().FirstOrDefault();
                    if (tiff != null)
                    {
                        if (tiff.HasTagName(14))
                        {
                            var tag = tiff.Tags.FirstOrDefault(t => t.Name == "Duration");
                            TimeSpan duration;
                            if (tag != null && TimeSpan.TryParse(tag.Description, out duration)) { 
                                file.Duration = duration.TotalSeconds.ToInt();
                                Db.SaveChanges();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("storage.filemeta.error", ex);
            }
        }
        /// <summary>
        /// Processes each file on its own and collects one StorageResult per file. The overall
        /// result turns false if any file fails, but the remaining files are still processed.
        /// </summary>
        public StorageResultList FilesSave(StorageUpload upload)
        {
            StorageResultList result = new StorageResultList() { IsSuccess = true, Message = "none", Files = new List<StorageResult>() };

            // Processing continues after this. An empty list loops zero times, while a null list
            // makes the foreach throw into the outer catch.
            if (upload.Files == null || upload.Files.Count == 0)
            {
                result.Set(false, "upload_filenotfound");
            }

            try
            {
                foreach (var pfile in upload.Files)
                {
                    StorageResult fileResult = new StorageResult();

                    int? TypeId = FileTypeId(pfile.FileName);
                    if (TypeId.HasValue)
                    {
                        try
                        {
                            // Unlike FileSave, FilesPath is neither defaulted nor converted to
                            // platform separators here. The directory is created only when it lies
                            // inside the company folder, and FileToModel still rejects an outside
                            // final path.
                            if (IsInCompanyPath(CompanyPath + upload.FilesPath) && !System.IO.Directory.Exists(CompanyPath + upload.FilesPath))
                            {
                                System.IO.Directory.CreateDirectory(CompanyPath + upload.FilesPath);
                            }

                            var file = FileToModel(upload, pfile, TypeId.Value);
                            using (var fileStream = new FileStream(file.Path, FileMode.Create))
                            {
                                pfile.CopyTo(fileStream);
                            }

                            Db.StorageFile.Add(file);
                            // No FileMeta call follows in this loop, so files saved here keep the
                            // Duration set when the record was built.
                            Db.SaveChanges();
                            if (file.FileId > 0)
                            {
                                fileResult.FileId = file.FileId;
                                fileResult.UniqueKey = file.UniqueKey;
                                fileResult.Url = file.Url;
                                fileResult.Name = file.Name;
                                fileResult.TypeId = file.TypeId;
                                fileResult.OnSuccess("ok");
                            }
                            else
                            {
                                fileResult.Set(false, "Dosya eklenemedi : FileId -> 0");
                            }



                        }
                        catch (Exception ex)
                        {
                            fileResult.SetError(ex);
                        }

                    }
                    else
                    {
                        fileResult.Set(false, "Desteklenmeyen dosya türü");
                    }

                    // Added whether or not the file succeeded, so the list order matches the
                    // upload order up to any failure that stops the loop.
                    result.Files.Add(fileResult);
                    if (!fileResult.IsSuccess)
                    {
                        result.Set(false, "Dosyalardan birisi yüklenemedi lütfen detaylara bakın !");
                    }

                }
            }
            catch (Exception ex)
            {
                // Reached only by errors outside the per-file try, such as a null file list.
                result.SetError(ex);
                Logger.LogError(ex, "velvidor.file.uploads.error");
            }

            return result;
        }


        /// <summary>
        /// Registers a file that already exists under the company folder, given its public URL. No
        /// bytes are copied; only a record is created.
        /// </summary>
        public async Task<StorageResult> FileImportAsync(StorageImport import)
        {

            StorageResult result = new StorageResult() { IsSuccess = false, Message = "none" };

            if (String.IsNullOrEmpty(import.Url) || String.IsNullOrEmpty(import.Name))
            {
                result.Set(false, "Yüklenecek dosya bilgileri bulunamadı !");
            }
            else
            {


                // The type comes from the URL's extension, not from the display name.
                int? TypeId = FileTypeId(import.Url);
                if (TypeId.HasValue)
                {
                    try
                    {
                        // The URL's separators are turned first, so the company path keeps its own.
                        string filePath = import.Url.Replace('/', Path.DirectorySeparatorChar).Replace(CompanyUrl.Replace('/', Path.DirectorySeparatorChar), CompanyPath);

                        // The mapped path must stay inside the company folder and exist on disk. A
                        // URL outside CompanyUrl is not rewritten and will normally fail this
                        // check.
                        if (IsInCompanyPath(filePath) && File.Exists(filePath))
                        {
                            var file = FileToModel(import, TypeId.Value, filePath);
                            var fileInfo = new FileInfo(filePath);
                            // The size is read from disk because the import record starts at 0.
                            file.Size = (int)fileInfo.Length / 1024;

                            Db.StorageFile.Add(file);
                            await Db.SaveChangesAsync();
                            // Runs after the save so that a found duration can be saved onto the
                            // stored row and returned below.
                            this.FileMeta(file);

                            if (file.FileId > 0)
                            {
                                // PagesCount is always 0 here, as set by the import overload of
                                // FileToModel.
                                result.Duration = file.Duration;
                                result.PageCount = file.PagesCount;
                                result.Size = file.Size;
                                result.FileId = file.FileId;
                                result.UniqueKey = file.UniqueKey;
                                result.Url = file.Url;
                                result.Name = file.Name;
                                result.TypeId = file.TypeId;
                                result.OnSuccess("ok");
                            }
                            else
                            {
                                result.Set(false, "Dosya eklenemedi : FileId -> 0");
                            }
                        }
                        else
                        {
                            result.Set(false, "Dosya bulunamadı !");
                        }



                    }
                    catch (Exception ex)
                    {
                        result.SetError(ex);
                    }

                }
                else
                {
                    result.Set(false, "Desteklenmeyen dosya türü");
                }

            }

            return result;
        }

        /// <summary>
        /// An empty URL and the default male path map to the CDN male image, and the default female
        /// path maps to the CDN female image. URLs starting with "~/" or "/" are prefixed with
        /// EndPoint. Anything else, including absolute http URLs, is returned unchanged.
        /// </summary>
        public string FixPicture(string url, IClientOptions client)
        {
            if (String.IsNullOrEmpty(url) || url == "~/Content/Images/male.png")
                url = client.CdnUrl + "/content/images/male.png";
            else if (url == "~/Content/Images/female.png")
                url = client.CdnUrl + "/content/images/female.png";
            else if (!url.StartsWith("http"))
            {
                if (url.StartsWith("~/"))
                {
                    // Replace changes every "~/" in the string, not just the leading one.
                    // "~/img/a.png" becomes EndPoint + "/img/a.png".
                    url = url.Replace("~/", this.EndPoint + "/");
                }
                else if (url.StartsWith("/"))
                {
                    url = this.EndPoint + url;
                }
            }

            return url;
        }


        /// <summary>
        /// The same endpoint that CompanyUrl and the stored file URLs start with.
        /// </summary>
        public string EndPoint { 
            get { 
                return Options.Value.Endpoint;
            }
        }
    }
}
