/*
 * Serves a student's side of assignments: it resolves an assignment enrollment, shows its details,
 * streams the assignment's attached file, accepts a submission as either one uploaded file or a
 * text body, and lets users post and soft-delete messages. Both submission paths apply the same
 * eligibility checks to the enrollment row: submission type, repeat mode, attempt count and date
 * window. On success each adds an AssignmentSession, saves it to get its SessionId, then updates
 * the enrollment's attempt counters to point at it. Sessions and submissions are looked up by
 * enrollment id together with the current UserId. Most actions end by redirecting to Details with
 * the enrollment id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Models;
using Velvidor.Campus;
using Velvidor.Campus.Student.Models;
using Velvidor.Campus.Models;
using Velvidor.Data;
using Velvidor.Extensions.Multitenancy;
using Velvidor.Services;
using Microsoft.Extensions.Options;
using Microsoft.Net.Http.Headers;

namespace Velvidor.Campus.Student.Controllers
{
    /// <summary>
    /// Any signed-in user holding one of these roles can call every action here; no action narrows
    /// the role list further.
    /// </summary>
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
    public class AssignmentController : BaseController<AssignmentController>
    {
        #region  Ctor & Properties
        /// <summary>
        /// Application-wide configuration. FileUpload uses its FilesPath as the root folder for
        /// stored submissions and refuses uploads when it is empty.
        /// </summary>
        AppConfiguration Config;
        /// <summary>
        /// Tenant-specific client and storage options. MessageAdd passes both to User.Picture to
        /// record the author's photo URL.
        /// </summary>
        ITenancyOptions<ClientOptions> Client;
        ITenancyOptions<StorageOptions> StorageOptions;

        ITenancyOptions<AssignmentOptions> Options;
        /// <summary>
        /// Db, UserId, UserFullName, Company and Logger are not declared here, so they come from
        /// the base controller, which receives db and modules.
        /// </summary>
        public AssignmentController(WebServices<AssignmentController> services
            , TDb db
            , ITenancyOptions<AssignmentOptions> options
            , ITenancyOptions<ClientOptions> client
            , ITenancyOptions<StorageOptions> storageOptions
            , IOptions<AppConfiguration> config
            , ITenancyOptions<ModuleOptions> modules)
            : base(services, db, modules)
        {
            Options = options;
            this.Client = client;
            this.StorageOptions = storageOptions;
            // config.Value is read once here, so Config holds the options instance taken when the
            // controller is built.
            this.Config = config.Value;         
        }
        #endregion

        #region Enroll

        /// <summary>
        /// Asks AssignmentQuery.AssignmentEnroll for an enrollment id for assignment id, the
        /// current user and ceid. A null result means no enrollment could be produced. The download
        /// flag only chooses which action receives the resulting id.
        /// </summary>
        public ActionResult Enroll(int id, int ceid, bool download=false)
        {
            // UserId.Value throws if UserId is null, so a signed-in user is expected.
            var enid =  AssignmentQuery.AssignmentEnroll(Db, id, UserId.Value, ceid);
            if (enid.HasValue)
            {
                if (download)
                {
                    // Both redirects pass the enrollment id rather than the assignment id, because
                    // Details and Download resolve their record from it.
                    return RedirectToAction("Download", new { id = enid });
                }
                else
                {
                    return RedirectToAction("Details", new { id = enid });
                }
            }
            else
            {
                // On failure the user sees an error notice and is sent to the Course Details page,
                // with ceid as its id.
                this.Error("Ödev kaydı oluşturulamadı !", "Hata Oluştu");
                return RedirectToAction("Details","Course",new {id=ceid});
            }            
        }          
      
        [HttpGet]
        public IActionResult Details(int id)
        {
            // id is the enrollment id. A null result from AssignmentDetails, given the current
            // UserId, sends the user home with a not-found notice.
            var model = AssignmentQuery.AssignmentDetails(Db, id, UserId.Value);
            if (model != null)
            {
                // Lists the files attached to the assignment itself. The File navigation is loaded
                // so the view can read the file data, and deleted links are skipped.
                model.Files=Db.AssignmentFile2.Include(i => i.File).Where(t => t.AssignmentId == model.AssignmentId && !t.Deleted).ToList();
                // Only the current user's non-deleted sessions are listed, projected into
                // AssignmentSessionItem. The FileType value is copied into both FileType and
                // FileTypeIcon.
                model.Sessions = Db.AssignmentSession.Where(t => t.AssignmentId == model.AssignmentId && t.UserId==UserId && !t.Deleted).Select(s=> new AssignmentSessionItem() { EnrollmentId= s.EnrollmentId, FileSize=s.FileSize, FileType=s.FileType, FileTypeIcon=s.FileType, Score=s.Score, ScoreDesc=s.ScoreDesc, SessionBody=s.SessionBody, SessionFile=s.SessionFile, SessionId=s.SessionId, Status=s.Status}).ToList();
                // Messages are taken for the whole assignment, not just this enrollment. They are
                // ordered newest first and capped at 20, so older ones are not shown.
                model.Messages = Db.AssignmentMessage.Where(t => t.AssignmentId == model.AssignmentId && !t.Deleted).OrderByDescending(o=>o.CDate).Take(20).ToList();
                return View(model);
            }
            else
            {               
                this.RecordNotFound();
                return this.RedirectIndex("Home");
            }
        }
        [HttpGet]
        public async Task<IActionResult> Download(int id)
        {                        
            // Resolves the enrollment the same way as Details, then sends the first non-deleted
            // file attached to its assignment. Further attached files are not served by this
            // action.
            var model = AssignmentQuery.AssignmentDetails(Db, id, UserId.Value);
            if (model != null)
            {
                var file = Db.AssignmentFile2.Include(i=>i.File).FirstOrDefault(t => t.AssignmentId == model.AssignmentId && !t.Deleted);
                if (file != null)
                {                    
                    // The whole file is copied into memory before responding, so the using block
                    // has closed the FileStream by the time the result is written. Memory use
                    // grows with the file size.
                    var memory = new MemoryStream();
                    using (var stream = new FileStream(file.File.Path, FileMode.Open))
                    {
                        await stream.CopyToAsync(memory);
                    }
                    // Rewinds to the start. After CopyToAsync the position sits at the end, and
                    // the response would otherwise carry no bytes.
                    memory.Position = 0;
                    // The download name is the stored file name taken from the path, and the
                    // content type is chosen from its extension.
                    return File(memory, GetContentType(file.File.Path), Path.GetFileName(file.File.Path));
                }                
            }
            
            // Reached both when the enrollment is not found and when its assignment has no file.
            // Either way the user is redirected to Details with the same id.
            this.RecordNotFound();
            return RedirectToAction("Details", new { id });
        }
        /// <summary>
        /// Maps the lowercased extension of a path to a MIME type from GetMimeTypes. Unknown or
        /// missing extensions fall back to application/octet-stream. For example, "Notes.PDF"
        /// yields ".pdf" and so "application/pdf", while "archive.zip" yields octet-stream.
        /// </summary>
        private string GetContentType(string path)
        {            
            var provider = GetMimeTypes();
            string ext = Path.GetExtension(path).ToLowerInvariant();
            return provider.TryGetValue(ext, out var type) ? type : "application/octet-stream";
        }
        private Dictionary<string, string> GetMimeTypes()
        {
            // Built fresh on every call. Keys are lowercase and keep their leading dot, matching
            // what GetContentType looks up.
            Dictionary<string, string> mimeTypes = new();
            mimeTypes.Add(".txt", "text/plain");
            mimeTypes.Add(".pdf", "application/pdf");
            mimeTypes.Add(".doc", "application/vnd.ms-word");
            mimeTypes.Add(".docx", "application/vnd.ms-word");
            mimeTypes.Add(".xls", "application/vnd.ms-excel");
            mimeTypes.Add(".xlsx", "application/vnd.openxmlformatsofficedocument.spreadsheetml.sheet");
            mimeTypes.Add(".png", "image/png");
            mimeTypes.Add(".jpg", "image/jpeg");
            mimeTypes.Add(".jpeg", "image/jpeg");
            mimeTypes.Add(".gif", "image/gif");
            mimeTypes.Add(".csv", "text/csv");
            return mimeTypes;
        }
        #endregion

        #region File Upload

        /// <summary>
        /// Accepts exactly one file for enrollment id and answers with an UploadResult as JSON. The
        /// checks run in order: configuration and request, file format, then the enrollment's
        /// eligibility rules. Only after all of them come session creation, the file write and the
        /// enrollment update. The result starts as Success and each failing check changes it, so
        /// the save step runs only when nothing failed.
        /// </summary>
        public JsonResult FileUpload(int id)
        {            
            var result=new UploadResult() { Status = UploadStatus.Success };                           
            try
            {
                // Reading Request.Form can throw on a request without a form body. The outer catch
                // turns that into a failed result.
                var files = Request.Form.Files.ToList();
                // Without FilesPath there is no root folder to write into, so this is checked
                // before the files are inspected.
                if (string.IsNullOrEmpty(Config.FilesPath))
                {
                    result.Set(false, "Dosya dizini bulunamadı !");
                }
                else if(files==null || files.Count==0)
                {
                    result.Set(false, "Yüklenecek dosya bulunamadı !");
                }
                else if (files.Count > 1)
                {
                    result.Set(false, "Yüklenecek birden fazla dosya var, bu işlem çoklu yükleme fonksiyonunu kullanın  !");
                }
                else
                {
                    // This is the same file as files[0], since the count checks leave exactly one.
                    var upload = Request.Form.Files[0];
                    // FileTypeId judges the file name. Null rejects the format, and any other
                    // value becomes the session's FileType.
                    int? tid = FileTypeId(upload.FileName);
                    if (!tid.HasValue)
                    {
                        result.Status = UploadStatus.Failed;
                        result.Message = "Dosya Formatı uygun değil !";
                    }
                    else
                    {                        
                        try
                        {
                            // A single projected query loads the current user's enrollment
                            // together with its assignment's submission rules and the number of
                            // non-deleted sessions. An enrollment id owned by someone else matches
                            // nothing.
                            var items = Db.AssignmentEnrollment.Where(a => a.EnrollmentId == id && a.UserId == UserId).Select(a => new
                            {
                                AssignmentId = a.AssignmentId,
                                EnrollmentId = a.EnrollmentId,
                                UserId = a.UserId,
                                SessionId = a.SessionId,
                                SessionsCount = a.AssignmentSession.Count(t => !t.Deleted),
                                Repeat = a.Assignment.Repeat,
                                RepeatMax = a.Assignment.RepeatMax,
                                DateLimit = a.Assignment.DateLimit,
                                DateStart = a.Assignment.DateStart,
                                DateEnd = a.Assignment.DateEnd,
                                UploadType = a.Assignment.UploadType,
                                UploadSize = a.Assignment.UploadSize,
                                Status = a.Status
                            }).FirstOrDefault();                            
                            if (items != null)
                            {
                                // UploadType 1 refuses file submissions here. SessionAdd mirrors
                                // this by refusing text when UploadType is 2.
                                if(items.UploadType == 1)
                                {
                                    result.Status = UploadStatus.Failed;
                                    result.Message = "Ödeve dosya yükleyemezsiniz (Sadece yazı) !";
                                }
                                // The repeat mode limits the number of submissions. Mode 1 allows
                                // one, so any non-deleted session blocks. Mode 2 blocks once the
                                // enrollment Status is 4 or the count reaches RepeatMax; with
                                // RepeatMax 3 and 3 sessions the message shows (3/3). Mode 3
                                // blocks at RepeatMax but treats 0 as no limit. Any other value
                                // sets no limit.
                                if (items.Repeat == 1)
                                {
                                    if (items.SessionsCount > 0)
                                    {
                                        result.Status = UploadStatus.Failed;
                                        result.Message = "Yükleme hakkınız kalmadı !";
                                    }
                                }
                                else if (items.Repeat == 2)
                                {
                                    if (items.Status == 4)
                                    {
                                        result.Status = UploadStatus.Failed;
                                        result.Message = "Ödevi başarıyla tamamlandınız !";
                                    }else if (items.SessionsCount>=items.RepeatMax)
                                    {
                                        result.Status = UploadStatus.Failed;
                                        result.Message = "Yükleme hakkınız kalmadı : ("+items.SessionsCount+"/"+items.RepeatMax+")";
                                    }
                                }
                                else if (items.Repeat == 3)
                                {
                                    if (items.RepeatMax != 0 && items.SessionsCount>= items.RepeatMax)
                                    {
                                        result.Status = UploadStatus.Failed;
                                        result.Message = "Yükleme hakkınız kalmadı : (" + items.SessionsCount + "/" + items.RepeatMax + ")";
                                    }
                                }

                                // DateLimit 2 enforces the window from DateStart to DateEnd
                                // against server local time. The checks are not exclusive, and
                                // each failing check overwrites Message, so the last failing
                                // check's text is the one returned.
                                if (items.DateLimit == 2)
                                {
                                    if(items.DateStart > DateTime.Now)
                                    {
                                        result.Status = UploadStatus.Failed;
                                        result.Message = "Yükleme tarihi gelmedi !";
                                    }
                                    if (items.DateEnd < DateTime.Now)
                                    {
                                        result.Status = UploadStatus.Failed;
                                        result.Message = "Yükleme tarihi geçti !";
                                    }
                                }

                                // UploadSize is in megabytes. For 5 the limit is 5 × 1024 × 1024 =
                                // 5,242,880 bytes, so a 5,300,000-byte file fails.
                                var maxsize = items.UploadSize* 1024f*1024f;
                                if(upload.Length>maxsize)
                                {
                                    result.Status = UploadStatus.Failed;
                                    result.Message = $"Dosya boyutu {items.UploadSize} MB'tan büyük olamaz !";
                                }
                            }
                            else
                            {
                                // No enrollment matched this id for the current user.
                                result.Status = UploadStatus.Failed;
                                result.Message = "Kayıt bulunamadı !";
                            }
                            // Reached with Success only when every check passed, which also means
                            // items is not null.
                            if(result.Status == UploadStatus.Success)
                            {
                                var file = files[0];
                                // Status 1 with a null Score and ScoreDesc marks a fresh, ungraded
                                // submission. Both the created and updated audit fields name the
                                // current user.
                                var session = new AssignmentSession()
                                {
                                    AssignmentId = items.AssignmentId,
                                    EnrollmentId = items.EnrollmentId,
                                    UserId = items.UserId,
                                    Score = null,
                                    ScoreDesc = null,
                                    FileType = tid.Value,
                                    Status = 1,
                                    Deleted = false,
                                    CDate = DateTime.Now,
                                    CUId = UserId.Value,
                                    CUName = UserFullName,
                                    UDate = DateTime.Now,
                                    UUId = UserId.Value,
                                    UUName = UserFullName
                                };
                                Db.AssignmentSession.Add(session);
                                // Saved before the file is written so that SessionId is populated,
                                // because the storage folder path includes it.
                                Db.SaveChanges();
                                                                                               
                                // Cleans the client's file name. It keeps only the last path
                                // segment, lowercases it, and replaces spaces and invalid
                                // file-name characters with underscores, so "My Report.PDF"
                                // becomes "my_report.pdf".
                                var fname = Path.GetFileName(upload.FileName).ToLower().Replace(' ', '_');
                                var invalids = Path.GetInvalidFileNameChars();
                                foreach (var invalid in invalids) fname = fname.Replace(invalid, '_');

                                // rpath is the app-relative path stored on the session. apath
                                // drops the ~/Files prefix, swaps slashes for the platform
                                // separator and appends the rest to FilesPath. With enrollment id
                                // 12 and session 345, rpath ends in /AssignmentSession/12/345/,
                                // and apath is FilesPath followed by Uploads, the company key,
                                // AssignmentSession, 12 and 345.
                                var rpath = $"~/Files/Uploads/{Company.CompanyKey}/AssignmentSession/{id}/{session.SessionId}/";
                                var apath = $"{Config.FilesPath}{rpath.Replace("~/Files", "").Replace('/', Path.DirectorySeparatorChar)}";
                                // CreateDirectory also creates any missing parent folders.
                                if (!Directory.Exists(apath))
                                {
                                    Directory.CreateDirectory(apath);
                                }
                                // FileMode.Create overwrites a file of the same name. Each session
                                // has its own folder, so this can only touch that session's files.
                                using (var fsStream = new FileStream(apath+ fname, FileMode.Create))
                                {
                                    file.CopyTo(fsStream);
                                }

                                // Size is stored in kilobytes using integer division, so 3,000,000
                                // bytes gives 2929.
                                session.FileSize = (int)upload.Length/1024;
                                session.SessionFile = rpath+fname;
                                
                                // The enrollment is loaded as a tracked entity. The session is
                                // still tracked as well, so the next SaveChanges writes both the
                                // file fields above and these counters.
                                var entity = Db.AssignmentEnrollment.FirstOrDefault(t => t.EnrollmentId == session.EnrollmentId);
                                // Every submission increments AttCount, sets AttLast and points
                                // SessionId at the newest session. AttFirst is set only on the
                                // first submission, and Status is set to 1.
                                entity.AttCount = entity.AttCount + 1;
                                entity.AttLast = DateTime.Now;
                                entity.SessionId = session.SessionId;
                                if (entity.AttFirst == null) entity.AttFirst = DateTime.Now;
                                entity.Status = (byte)1;

                                Db.SaveChanges();

                                // IsSuccess is set only here. Failure paths change only Status and
                                // Message.
                                result.IsSuccess = true;
                                result.Message = "Ödeviniz teslim edildi";
                            }
                        }
                        catch (Exception excp)
                        {
                            // Errors from the query, the database or the file system land here
                            // with Error status. The outer catch handles failures that happen
                            // before this block.
                            Logger.LogError(excp, "Assignment.FileUpload.Error");
                            result.Status = UploadStatus.Error;
                            result.Message = "hata Oluştu  !";                        
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                Logger.LogError(excp, "velvidor.assignment.upload.error");
                result.Set(false, "Dosya yüklenemedi lütfen daha sonra tekrar deneyin !");
            }            
            return Json(result);
        }
        #endregion
    
        #region SessionAdd

        /// <summary>
        /// Text counterpart of FileUpload, with the same eligibility rules except the size limit.
        /// It reports through this.Message and redirects to Details instead of returning JSON. The
        /// posted form must carry a valid anti-forgery token.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult SessionAdd(AssignmentAdd add)
        {
            var result = new UploadResult() { Status = UploadStatus.Success };
            try
            {
                // The body must be non-empty and at most 4000 characters; exactly 4000 passes.
                if (string.IsNullOrEmpty(add.SessionBody))
                {
                    result.Status = UploadStatus.Failed;
                    result.Message = "Ödev metni boş olamaz !";
                }
                else if (add.SessionBody.Length>4000)
                {
                    result.Status = UploadStatus.Failed;
                    result.Message = "Ödev metni 4000 karakterden fazla olamaz !";
                }
                else
                {  
                    // Same projected lookup as FileUpload, limited to the current user's
                    // enrollment. UploadSize is left out because no file is involved.
                    var items = Db.AssignmentEnrollment.Where(a => a.EnrollmentId == add.EnrollmentId && a.UserId == UserId).Select(a => new
                    {
                        AssignmentId = a.AssignmentId,
                        EnrollmentId = a.EnrollmentId,
                        UserId = a.UserId,                        
                        SessionId = a.SessionId,
                        SessionsCount= a.AssignmentSession.Count(s=>!s.Deleted),
                        Repeat = a.Assignment.Repeat,
                        RepeatMax = a.Assignment.RepeatMax,
                        DateLimit = a.Assignment.DateLimit,
                        DateStart = a.Assignment.DateStart,
                        DateEnd = a.Assignment.DateEnd,
                        UploadType = a.Assignment.UploadType,
                        Status = a.Status
                    }).FirstOrDefault();
                    if (items != null)
                    {
                        // UploadType 2 refuses text. The repeat and date rules below match
                        // FileUpload's, including overwriting the message when several checks
                        // fail.
                        if (items.UploadType == 2)
                        {
                            result.Status = UploadStatus.Failed;
                            result.Message = "Ödeve yazı gönderemezsiniz  (Sadece dosya) !";
                        }
                        if (items.Repeat == 1)
                        {
                            if (items.SessionsCount > 0)
                            {
                                result.Status = UploadStatus.Failed;                                
                                result.Message = "Yükleme hakkınız kalmadı !";
                            }
                        }
                        else if (items.Repeat == 2)
                        {
                            if (items.Status == 4)
                            {
                                result.Status = UploadStatus.Failed;
                                result.Message = "Ödevi başarıyla tamamlandınız !";
                            }
                            else if (items.SessionsCount >= items.RepeatMax)
                            {
                                result.Status = UploadStatus.Failed;
                                result.Message = "Yükleme hakkınız kalmadı : (" + items.SessionsCount + "/" + items.RepeatMax + ")";
                            }
                        }
                        else if (items.Repeat == 3)
                        {
                            if (items.RepeatMax != 0 && items.SessionsCount >= items.RepeatMax)
                            {
                                result.Status = UploadStatus.Failed;
                                result.Message = "Yükleme hakkınız kalmadı : (" + items.SessionsCount + "/" + items.RepeatMax + ")";
                            }
                        }

                        if (items.DateLimit == 2)
                        {
                            if (items.DateStart > DateTime.Now)
                            {
                                result.Status = UploadStatus.Failed;
                                result.Message = "Yükleme tarihi gelmedi !";
                            }
                            if (items.DateEnd < DateTime.Now)
                            {
                                result.Status = UploadStatus.Failed;
                                result.Message = "Yükleme tarihi geçti !";
                            }
                        }                        
                    }
                    else
                    {
                        result.Status = UploadStatus.Failed;
                        result.Message = "Kayıt bulunamadı !";
                    }
                   
                    // Only a fully passing result reaches here, so items is not null.
                    if (result.Status == UploadStatus.Success)
                    {
                        // FileType, FileSize and SessionFile stay unset, and SessionBody carries
                        // the submission.
                        var session = new AssignmentSession()
                        {
                            AssignmentId = items.AssignmentId,
                            EnrollmentId = items.EnrollmentId,
                            UserId = items.UserId,
                            Score = null,
                            ScoreDesc = null,
                            Status = 1,
                            Deleted = false,
                            CDate = DateTime.Now,
                            CUId = UserId.Value,
                            CUName = UserFullName,
                            UDate = DateTime.Now,
                            UUId = UserId.Value,
                            UUName = UserFullName,
                            SessionBody = add.SessionBody
                        };
                        Db.AssignmentSession.Add(session);
                        // Saved first so that SessionId exists before the enrollment is pointed at
                        // it.
                        Db.SaveChanges();

                        // Same attempt bookkeeping as FileUpload: the count is incremented, the
                        // latest time and session are set, the first time is set once and Status
                        // becomes 1.
                        var entity = Db.AssignmentEnrollment.FirstOrDefault(t => t.EnrollmentId == session.EnrollmentId);
                        entity.AttCount = entity.AttCount + 1;
                        entity.AttLast = DateTime.Now;
                        entity.SessionId = session.SessionId;
                        if (entity.AttFirst == null) entity.AttFirst = DateTime.Now;
                        entity.Status = (byte)1;

                        Db.SaveChanges();

                        result.IsSuccess = true;
                        result.Message = "Ödeviniz teslim edildi";
                }
                }
            }
            catch (Exception excp)
            {
                Logger.LogError(excp, "Assignment.SessionAdd.Error");
                result.Status = UploadStatus.Error;
                result.Message = "hata Oluştu  !";
            }
            // The result is handed to this.Message whatever its status, then the user returns to
            // Details for the posted enrollment.
            this.Message(result);
            return RedirectToAction("Details", new { id = add.EnrollmentId });
        }
        #endregion
    
        #region Messages

        [HttpPost]
        
        public IActionResult MessageAdd(AssignmentMessageAdd model)
        {
            if (model!=null)
            {
                if (ModelState.IsValid && model.AssignmentId > 0  && model.EnrollmentId>0)
                {
                    try
                    {                                                
                        // The author's name and photo URL are copied onto the message when it is
                        // posted, and Readed starts as false.
                        var entity = new AssignmentMessage()
                        {
                            AssignmentId = model.AssignmentId,
                            EnrollmentId = model.EnrollmentId,
                            Body = model.Body,
                            CDate = DateTime.Now,
                            CUId = UserId.Value,
                            CUName = this.UserFullName,
                            CUPhotoUrl=User.Picture(Client,StorageOptions),
                            Deleted = false,
                            Readed=false                            
                        };                        
                        Db.AssignmentMessage.Add(entity);
                        Db.SaveChanges();
                    }
                    catch (Exception excp)
                    {
                        // Logs both ids, shows the exception text to the user, then falls through
                        // to the same redirect.
                        this.Logger.LogError(excp, "assignment.messages.add.error:{0}-{1}", model.AssignmentId, model.EnrollmentId);
                        this.Error("Hata Oluştu :" + excp.Message, "Hata Oluştu");
                    }
                }
                return RedirectToAction("Details", new { id = model.EnrollmentId });
            }
            return this.NotFoundIndex();
        }
                
        /// <summary>
        /// Soft-deletes a message only when its id, its enrollment and its author all match, so
        /// users can remove only messages they wrote. Any other request reports not found. In both
        /// cases the user returns to Details for EnrollmentId.
        /// </summary>
        public ActionResult MessageDelete(int id, int EnrollmentId)
        {
            var entity = Db.AssignmentMessage.FirstOrDefault(t => t.MessageId == id && t.EnrollmentId == EnrollmentId && t.CUId==UserId.Value);
            if (entity != null)
            {
                // The row stays in the table. Deleted hides it from the list in Details, and DUId,
                // DUName and DDate record who deleted it and when.
                entity.Deleted = true;
                entity.DUId = UserId.Value;
                entity.DUName = UserFullName;
                entity.DDate = DateTime.Now;
                Db.SaveChanges();
                this.Warning("Mesaj silindi !", "Uyarı!");
            }
            else
            {
                this.RecordNotFound();
            }
            return RedirectToAction("Details", new { id = EnrollmentId });
        }
        #endregion


    }

}
