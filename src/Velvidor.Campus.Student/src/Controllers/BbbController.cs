/*
 * Lets an enrolled user of a virtual class either enter its live meeting or watch its recordings
 * on a meeting server reached through ApiClient. Details loads the caller's enrollment and uses
 * CheckTime to place the current time against the class schedule. It then routes to LiveLoad,
 * which may call Create and then Join, or to ReplayLoad, which uses Replay and ReplayRecords to
 * find playback URLs. Every method reads the tenant options captured in the constructor, and
 * server connection data is cached per provider. Enrollment and class status fields are changed
 * and saved through Db along the way.
 */
namespace Velvidor.Campus.Student.Controllers;

[Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
public class BbbController : BaseController<BbbController>
{
    #region GlobalFild

    /// <summary>
    /// Each default template takes the current host, a session key and the class id as {0}, {1} and
    /// {2}. The option overrides used below are formatted without a host, so their own templates
    /// must use only {0} and {1}.
    /// </summary>
    private string ReadyCallbackUrl = "https://{0}/Bbb/Ready?SessionKey={1}&VClassId={2}";
    private string EndCallbackUrl = "https://{0}/Bbb/Ended?SessionKey={1}&VClassId={2}";
    private string LogoutUrl = "https://{0}/Bbb/Logout?SessionKey={1}&VClassId={2}";
    private string ClientUrl = "https://{0}/Bbb/Client?SessionKey={1}&VClassId={2}";

    #endregion GlobalFild

    #region Ctor

    public BbbController(Services.WebServices<BbbController> services, ITenancyOptions<BbbOptions> options, TDb db, ITenancyOptions<ModuleOptions> modules)
        : base(services, db, modules)
    {
        // Options is read once per controller instance, and every method below depends on it being
        // set here.
        Options = options.Value;
    }

    #endregion Ctor

    #region Join

    private BbbOptions Options;

    /// <summary>
    /// The window opens BeforeStartTime minutes before startDate and closes AfterEndTime minutes
    /// after the scheduled end, and both bounds are inclusive. For example, with a start of 10:00,
    /// a duration of 60, before=15 and after=30, the class is Active from 9:45 to 11:30, ToSoonly
    /// at 9:44 and Tooolate at 11:31. The comparison uses local DateTime.Now, so startDate is
    /// treated as local time.
    /// </summary>
    public VCStarted CheckTime(DateTime startDate, int duration)
    {
        int before = Options.BeforeStartTime;
        int after = Options.AfterEndTime;
        DateTime start = startDate.AddMinutes(-before);
        DateTime end = startDate.AddMinutes(duration + after);
        DateTime dt = DateTime.Now;

        if (dt < start)
        {
            return VCStarted.ToSoonly;
        }
        if (dt >= start && dt <= end)
        {
            return VCStarted.Active;
        }
        else
        {
            return VCStarted.Tooolate;
        }
    }

    /// <summary>
    /// Looks up the first provider row of type 3 for this id and caches its URL and credentials
    /// under "Bbb_" plus the id for three days. Credential changes in the database therefore reach
    /// this method only after the cache entry expires. Only the URL and user name are handed to
    /// ApiClient.
    /// </summary>
    public ApiClient Client(int? id)
    {
        var index = "Bbb_" + id;

        VClassServer sc =
            Services.Cache.TryGet(index, () => Db.VClassProvider.Where(t => t.Type == 3 && t.ProviderId == id).Select(s => new VClassServer { Url = s.ApiUrl, UserName = s.ApiUName, Password = s.ApiPass }).FirstOrDefault(), TimeSpan.FromDays(3));

        return new ApiClient(sc.Url, sc.UserName);
    }

    /// <summary>
    /// Builds the meta_ pairs that Create passes into CreateParameter. Each key is added once, and
    /// the callback URLs are added only when their feature flags are on. Create calls this after
    /// assigning ImportGuid, so the session key in the callbacks is the meeting id that is about to
    /// be created.
    /// </summary>
    public Dictionary<string,string> MetaList(VClass v)
    {
        Dictionary<string,string> metaList = new Dictionary<string,string>();
        metaList.Add("meta_CompanyId", Company.CompanyId.ToString());
        metaList.Add("meta_CompanyName", Company.CompanyName);
        metaList.Add("meta_CourseId", v.CourseId.ToString());
        metaList.Add("meta_CourseName", v.Course.Name);
        metaList.Add("meta_CUId", this.UserId.ToString());
        // The creation time is formatted with the current culture's default date format.
        metaList.Add("meta_CDate", DateTime.Now.ToString());
        metaList.Add("meta_CUName", UserFullName);
        metaList.Add("meta_VClassId", v.VClassId.ToString());
        var host = this.CurrentHost();

        if (Options.EndingEnable)
        {

            // The default uses the request host, and a non-empty EndCallbackUrl option replaces it
            // entirely.
            var endCallbackUrl = string.Format(EndCallbackUrl, host, v.ImportGuid, v.VClassId);
            if (!string.IsNullOrEmpty(Options.EndCallbackUrl))
            {
                endCallbackUrl = string.Format(Options.EndCallbackUrl, v.ImportGuid, v.VClassId);
            }
            metaList.Add("meta_endCallbackUrl", endCallbackUrl);

        }
        if (Options.ReadyEnable)
        {
            var readyCallbackUrl = string.Format(ReadyCallbackUrl, host, v.ImportGuid, v.VClassId);
            if (!string.IsNullOrEmpty(Options.ReadyCallbackUrl))
            {
                readyCallbackUrl = string.Format(Options.ReadyCallbackUrl, v.ImportGuid, v.VClassId);
            }
            metaList.Add("meta_bbb-recording-ready-url", readyCallbackUrl);
        }
        return metaList;
    }

    /// <summary>
    /// Reuses the current meeting id only when the server both knows the meeting and reports it
    /// running. In every other case a new ImportGuid is generated, so an ended or unknown meeting
    /// id is never sent to MeetingCreate again. A running meeting returns success with Added left
    /// false, and callers rely on Added to decide whether to store a new meeting row. Create saves
    /// nothing itself: the new ImportGuid and Status stay on v for the caller. Any exception is
    /// captured into the result through SetError.
    /// </summary>
    public async Task<VCCreated> Create(VClass v)
    {
        var model = new VCCreated { IsSuccess = false, Message = "Sanal sınıf oluşturulamadı !" };
        bool IsBusy = false;

        try
        {
            if (!v.ImportGuid.HasValue)
            {
                v.ImportGuid = Guid.NewGuid();
                model.ImportGuid = v.ImportGuid;
            }
            else
            {
                // These server calls wait synchronously on their results. Inside the try block, a
                // failure here, or a null Running value, ends up in SetError.
                var meet = Client(v.ProviderId).MeetingInfo(v.ImportGuid.ToString()).Result;
                if (meet.MessageKey != "velvidor.bbb.meetinginfo.notFound" && meet.Data != null && !string.IsNullOrEmpty(meet.Data.MeetingId))
                {
                    var running = Client(v.ProviderId).MeetingRunning(v.ImportGuid.ToString()).Result;
                    if (running.Success)
                    {
                        if (running.Running.Value)
                        {
                            IsBusy = true;
                        }
                    }
                }
                if (!IsBusy)
                {
                    v.ImportGuid = Guid.NewGuid();
                    model.ImportGuid = v.ImportGuid;
                }
            }

            if (!IsBusy)
            {
                var client = Client(v.ProviderId);
                // Shortens the meeting to the time left in the schedule. For example, a 90-minute
                // class starting at 10:00 and created at 10:25 gets 65 minutes before
                // DurationExtend is added. Once the scheduled end has passed, this value is zero
                // or negative.
                var duration = v.Duration;
                if (DateTime.Now > v.StartDate)
                {
                    var min = DateTime.Now - v.StartDate;
                    duration = v.Duration - (int)min.TotalMinutes;
                }
                // Every setting except the name, the meeting id, the duration and the meta list
                // comes straight from the tenant options. WelcomeMessage receives the class name
                // as {0}, and a ParticipantsMax of zero or less is sent as null.
                var paramaters = new CreateParameter(this.MetaList(v))
                {
                    ServerUrl = client.Url,
                    ServerSecret = client.Secret,
                    name = v.Name,
                    meetingID = v.ImportGuid.ToString(),
                    attendeePW = Options.AttendeePW,
                    moderatorPW = Options.ModeratorPW,
                    welcome = string.Format(Options.WelcomeMessage, v.Name),
                    maxParticipants = Options.ParticipantsMax > 0 ? Options.ParticipantsMax : null,
                    record = Options.Record,
                    duration = duration + Options.DurationExtend,
                    isBreakout = false,
                    moderatorOnlyMessage = Options.ModeratorOnlyMessage,
                    autoStartRecording = Options.AutoStartRecording,
                    allowStartStopRecording = Options.AllowStartStopRecording,
                    webcamsOnlyForModerator = Options.WebcamsOnlyForModerator,
                    logo = Options.Logo,
                    bannerText = Options.BannerText,
                    bannerColor = Options.BannerColor,
                    copyright = Options.Copyright,
                    muteOnStart = Options.MuteOnStart,
                    allowModsToUnmuteUsers = Options.AllowModsToUnmuteUsers,
                    lockSettingsDisableCam = Options.LockSettingsDisableCam,
                    lockSettingsDisableMic = Options.LockSettingsDisableMic,
                    lockSettingsDisablePrivateChat = Options.LockSettingsDisablePrivateChat,
                    lockSettingsDisablePublicChat = Options.LockSettingsDisablePublicChat,
                    lockSettingsDisableNote = Options.LockSettingsDisableNote,
                    lockSettingsLockedLayout = Options.LockSettingsLockedLayout,
                    lockSettingsLockOnJoin = Options.LockSettingsLockOnJoin,
                    lockSettingsLockOnJoinConfigurable = Options.LockSettingsLockOnJoinConfigurable,
                    guestPolicy = Options.GuestPolicy,
                };
                if (Options.LogoutEnable)
                {
                    // The logout template is filled with the class id first and the ImportGuid
                    // second, which is the opposite order from the MetaList callbacks. Any
                    // override template must follow this order.
                    var logoutUrl = string.Format(LogoutUrl, this.CurrentHost(), v.VClassId, v.ImportGuid);
                    if (!string.IsNullOrEmpty(Options.LogoutUrl))
                    {
                        logoutUrl = string.Format(Options.LogoutUrl, v.VClassId, v.ImportGuid);
                    }
                    paramaters.logoutURL = logoutUrl;
                }

                var result = await Client(v.ProviderId).MeetingCreate(paramaters);
                if (result.Success)
                {
                    // A success response without a meeting id is treated as a failure. In that
                    // case the returned ImportGuid is cleared, even though v keeps the newly
                    // generated one.
                    if (result.Success && !string.IsNullOrEmpty(result.Data.MeetingId))
                    {
                        v.Status = 1;
                        model.Added = true;
                        model.ImportKey = result.Data.MeetingId;
                        model.Set(true, "Sanal Sınıf Oluşturuldu !");
                    }
                    else
                    {
                        model.ImportGuid = null;
                        model.Set(false, result.Message);
                    }
                }
                else
                {
                    model.Set(false, result.Message);
                }
            }
            else
            {
                model.Set(true, "ok");
            }
        }
        catch (Exception ex)
        {
            model.SetError(ex);
        }

        return model;
    }

    /// <summary>
    /// Joins the current user under their user id and full name with the attendee password, so
    /// every joiner enters with the same role. Success depends only on the server returning a
    /// non-empty response URI. Details later redirects the browser to that URI.
    /// </summary>
    public async Task<VCJoined> Join(VClass vc)
    {
        var model = new VCJoined { IsSuccess = false, Message = "Sanal Sınıf kaydınız yapılamadı !" };

        try
        {
            var paramaters = new JoinParameter
            {
                meetingID = vc.ImportGuid.ToString(),
                userID = this.UserId.ToString(),
                fullName = this.UserFullName,
                redirect = "true",
                password = Options.AttendeePW,
            };

            if (Options.ClientEnable)
            {
                // Same argument order as the logout URL: class id first, then ImportGuid.
                var clientUrl = string.Format(ClientUrl, this.CurrentHost(), vc.VClassId, vc.ImportGuid);
                if (!string.IsNullOrEmpty(Options.ClientUrl))
                {
                    clientUrl = string.Format(Options.ClientUrl, vc.VClassId, vc.ImportGuid);
                }
                paramaters.clientURL = clientUrl;
            }
            if (Options.AvatarEnable)
            {
                paramaters.avatarURL = User.Picture();
            }

            var join = await Client(vc.ProviderId).Join(paramaters);

            model.Url = join.ResponseUri;
            if (!string.IsNullOrEmpty(model.Url))
            {
                model.Set(true, "ok");
            }
        }
        catch (Exception ex)
        {
            model.SetError(ex);
        }

        return model;
    }

    /// <summary>
    /// Chooses how to find a replay from the class status. Status 2 or lower always queries
    /// recordings. Status 3 uses the stored URL if there is one and queries otherwise. Any higher
    /// status reports Packaging without contacting the server. The model's Url starts as vc.Url, so
    /// the check under status 3 tests the stored URL. A class without an ImportGuid never had a
    /// meeting and is reported as NotStarted.
    /// </summary>
    public async Task<VCReplay> Replay(VClass vc)
    {
        var model = new VCReplay { ImportKey = vc.ImportGuid?.ToString(), Url = vc.Url, IsSuccess = false, Message = "Sanal Sınıf kaydınız yapılamadı !" };

        if (vc.ImportGuid is not null)
        {
            if (vc.Status <= 2)
            {
                model.Status = VCStatus.Packaging;
                model.Set(false, "Sanal Sınıf tamamlandı, sonradan izlemek için paketlenmesi bekleniyor !");
                await ReplayRecords(vc, model);
            }
            else if (vc.Status == 3)
            {
                if (!string.IsNullOrEmpty(model.Url))
                {
                    model.Status = VCStatus.Success;
                    model.Url = vc.Url;
                }
                else
                {
                    model.Status = VCStatus.Packaging;
                    await ReplayRecords(vc, model);
                }
            }
            else
            {
                model.Status = VCStatus.Packaging;
                model.Set(false, "Sanal Sınıf tamamlandı, sonradan izlemek için paketlenmesi bekleniyor !");
            }
        }
        else
        {
            model.Status = VCStatus.NotStarted;
            model.Set(false, "Sanal Sınıf Yapılmadı");
        }

        // ReplayRecords may already have set success. This step covers status 3 with a stored URL,
        // where no query runs.
        if (model.Status == VCStatus.Success)
        {
            model.Set(true, "ok");
        }

        return model;
    }

    /// <summary>
    /// Lists recordings by model.ImportKey, which holds the ImportGuid text. A single recording
    /// yields the URL of its first playback; if that recording has no playback, the model is left
    /// as it was. Several recordings fill Records with only those that have a playback and leave
    /// Url unchanged. An empty list means Packaging, and a failed call or null data means Error.
    /// </summary>
    public async Task ReplayRecords(VClass v, VCReplay model)
    {
        var recs = new RecordingParameter { MeetingId = model.ImportKey };
        var recordings = await Client(v.ProviderId).RecordingList(recs);
        if (recordings.Success && recordings.Data != null)
        {
            var rlist = recordings.Data;
            if (rlist.Count > 0)
            {
                if (rlist.Count == 1)
                {
                    var newRecord = rlist[0];
                    if (newRecord.playback.Count > 0)
                    {
                        model.Url = newRecord.playback[0].url;
                        model.Status = VCStatus.Success;
                        model.Set(true, "ok");
                    }
                }
                else if (rlist.Count > 1)
                {
                    // In the multi-recording case Status becomes Success even if none of the
                    // recordings has a playback and Records ends up empty.
                    model.Status = VCStatus.Success;
                    model.Records = new List<VCRecord>();
                    foreach (var r in rlist)
                    {
                        var rec = new VCRecord
                        {
                            RecordId = r.recordID,
                            Size = r.size,
                            StartTime = r.startTime,
                            EndTime = r.endTime,
                            State = r.state,
                            ParticipantsCount = r.participants,
                            Published = r.published
                        };
                        if (r.playback.Count > 0)
                        {
                            rec.Url = r.playback[0].url;
                            model.Records.Add(rec);
                        }
                        // Runs once per recording and there are at least two, so the model is
                        // always marked successful in this branch.
                        model.Set(true, "ok");
                    }
                }
            }
            else
            {
                model.Status = VCStatus.Packaging;
                model.Set(false, "Sanal Sınıf hazırlanıyor, lütfen daha sonra deneyin !");
            }
        }
        else
        {
            model.Status = VCStatus.Error;
            model.Set(false, "Sanal Sınıf paketlenemedi lütfen daha sonra tekrar deneyin");
        }
    }

    /// <summary>
    /// Maps recordings the same way as the multi-recording branch of ReplayRecords, without
    /// touching any status. It returns an empty list when the class has no ImportGuid, when the
    /// call fails or when no recording has a playback.
    /// </summary>
    public async Task<List<VCRecord>> Records(VClass v)
    {
        var result = new List<VCRecord>();
        if (v.ImportGuid.HasValue)
        {
            var recs = new RecordingParameter { MeetingId = v.ImportGuid.ToString() };
            var recordings = await Client(v.ProviderId).RecordingList(recs);
            if (recordings.Success && recordings.Data != null)
            {
                foreach (var r in recordings.Data)
                {
                    var rec = new VCRecord
                    {
                        RecordId = r.recordID,
                        Size = r.size,
                        StartTime = r.startTime,
                        EndTime = r.endTime,
                        State = r.state,
                        ParticipantsCount = r.participants,
                        Published = r.published
                    };
                    if (r.playback.Count > 0)
                    {
                        rec.Url = r.playback[0].url;
                        result.Add(rec);
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Waits synchronously on the delete call and returns true only when the call succeeded and the
    /// server confirmed the deletion.
    /// </summary>
    public bool RecordDelete(VClass v, string RecordId)
    {
        var deletingRecord = Client(v.ProviderId).RecordingDelete(RecordId).Result;
        return deletingRecord.Success && deletingRecord.Deleted;
    }

    #endregion Join

    #region Player

    /// <summary>
    /// The enrollment lookup is limited to the current user, a non-deleted class and Publish == 1.
    /// An id that belongs to someone else, or to a hidden class, shows the not-found view. Status 4
    /// marks a class that was not held. Otherwise CheckTime selects the path: during the window, a
    /// class whose status is already 2 or higher is treated as a replay, and before the window live
    /// entry is allowed only when AlwaysLive is set.
    /// </summary>
    public async Task<IActionResult> Details(int id)
    {
        var fullscreen = true;
        var enrollment = Db.VClassEnrollment.Include(i => i.VClass).Include(i => i.Course).FirstOrDefault(t => t.EnrollmentId == id && t.UserId == this.UserId && !t.VClass.Deleted && t.VClass.Publish == 1);
        if (enrollment != null)
        {
            var vc = enrollment.VClass;
            var model = new Campus.Student.ViewModels.BbbDetails { Name = vc.Name, VClassId = vc.VClassId };
            if (vc.Status != 4)
            {
                switch (CheckTime(vc.StartDate, vc.Duration))
                {
                    case VCStarted.Tooolate:
                       await ReplayLoad(enrollment, model, vc);
                        break;
                    case VCStarted.Active:
                        if(vc.Status < 2)
                            await LiveLoad(enrollment, model, vc);
                        else
                            await ReplayLoad(enrollment, model, vc);
                        break;
                    case VCStarted.ToSoonly:
                        if (Options.AlwaysLive)
                        {
                            await LiveLoad(enrollment, model, vc);
                        }
                        else
                        {
                            model.StatusMessage = "Sanal Sınıf henüz başlamadı";
                        }
                        break;
                }
            }
            else
            {
                model.StatusMessage = "Sanal sınıf yapılmadı !";
            }

            // fullscreen is always true, so the browser is redirected whenever a URL was found
            // without any status message. Otherwise the details view shows the message or the
            // record list.
            if (string.IsNullOrEmpty(model.StatusMessage) && !string.IsNullOrEmpty(model.Url) & fullscreen)
            {
                return new RedirectResult(model.Url);
            }
            return View(model);
        }
        return View(new Campus.Student.ViewModels.BbbDetails { StatusMessage = "Kayıt bulunamadı" });
    }

    /// <summary>
    /// Fills model.Url for a live join or sets a waiting message. When the class has no meeting yet
    /// and StudentWait is off, the student's visit creates it and stores a BbbMeeting row with
    /// status 3. That path does not join, so the page shows no URL until a later visit. When a
    /// meeting id exists, the join happens only if the server knows the meeting and reports it
    /// running. In every other case the user is told a moderator is awaited.
    /// </summary>
    public async Task LiveLoad (VClassEnrollment e, Campus.Student.ViewModels.BbbDetails model, VClass vc) 
    {
        if (Options.LiveEnable)
        {
            if (!vc.ImportGuid.HasValue)
            {
                if (!Options.StudentWait)
                {
                    var cr = await Create(vc);
                    if (!cr.IsSuccess)
                    {
                        model.StatusMessage = "Sanal Sınıf oluşturulamadı !";
                    }
                    else
                    {
                        if (cr.Added)
                        {
                            var m = new BbbMeeting
                            {
                                CompanyId = CompanyId,
                                CDate = DateTime.Now,
                                CUId = UserId.Value,
                                CUName = this.UserFullName,
                                ProviderId = vc.ProviderId,
                                VClassId = vc.VClassId,
                                MeetingId = cr.ImportKey,
                                VClassKey = vc.ImportGuid.Value,
                                Status = 3
                            };
                            Db.BbbMeeting.Add(m);
                            Db.SaveChanges();
                        }
                    }
                }
                else
                {
                    model.StatusMessage = "Yetkili bekleniyor !";
                }
            }
            else
            {
                var meet = Client(vc.ProviderId).MeetingInfo(vc.ImportGuid.ToString()).Result;
                if (meet.MessageKey != "velvidor.bbb.meetinginfo.notFound" && meet.Data != null && !string.IsNullOrEmpty(meet.Data.MeetingId))
                {
                    var running = Client(vc.ProviderId).MeetingRunning(vc.ImportGuid.ToString()).Result;
                    if (running.Success)
                    {
                        if (running.Running.Value)
                        {
                            var jn = await Join(vc);
                            if (jn.IsSuccess)
                            {
                                if (!vc.ImportGuid.HasValue)
                                {
                                    vc.ImportGuid = jn.ImportGuid;
                                }
                                model.Url = jn.Url;
                                // A successful join records the code and URL on the enrollment,
                                // marks it 1 and increments LiveCount in one save.
                                e.Code = jn.Key;
                                e.Url = jn.Url;
                                e.Status = (byte)1;
                                e.LiveCount += (byte)1;
                                Db.SaveChanges();
                            }
                            else
                            {
                                // A failed join moves only an untouched enrollment (status 0) to
                                // 5, so an earlier live or replay status is kept.
                                if (e.Status == 0)
                                {
                                    e.Status = (byte)5;
                                    Db.SaveChanges();
                                }
                                model.StatusMessage = jn.Message;
                            }
                        }
                        else
                        {
                            model.StatusMessage = "Yetkili bekleniyor !";
                        }
                    }
                    else
                    {
                        model.StatusMessage = "Yetkili bekleniyor !";
                    }
                }
                else
                {
                    model.StatusMessage = "Yetkili bekleniyor !";
                }
            }
        }
        else
        {
            model.StatusMessage = "Sanal Sınıf hazırlanıyor, lütfen daha sonra deneyin !";
        }
    }

    /// <summary>
    /// When the class already has a stored replay URL, that URL is used without asking the server.
    /// Otherwise Replay is consulted and the class's status and URL are saved whenever they
    /// changed. In every path the enrollment's status becomes 2 unless it is already 1, so users
    /// who joined live keep that mark. ReplayCount is incremented only when a URL or at least one
    /// record was found.
    /// </summary>
    public async Task ReplayLoad(VClassEnrollment e, Campus.Student.ViewModels.BbbDetails model, VClass vc)
    {
        if (string.IsNullOrEmpty(vc.Url))
        {
            var re = await Replay(vc);
            // GetHashCode on an int-backed enum returns its numeric value. VCStatus numbers must
            // therefore match the stored class status codes, including 3, which Replay reads as
            // having a stored URL.
            if (re.Status.GetHashCode() != vc.Status)
            {
                vc.Status = re.Status.GetHashCode();
                vc.Url = re.Url;
                Db.SaveChanges();
            }
            if (re.IsSuccess && !string.IsNullOrEmpty(re.Url))
            {
                model.Url = re.Url;
                if (e.Status != 1)
                {
                    e.Status = (byte)2;
                }
                e.ReplayCount += (byte)1;
                Db.SaveChanges();
            }
            else
            {
                model.Records = re.Records;
                if (model.Records.Count > 0)
                {
                    if (e.Status != 1)
                    {
                        e.Status = (byte)2;
                    }
                    e.ReplayCount += (byte)1;
                    Db.SaveChanges();
                }
            }

            if (re.IsSuccess && !string.IsNullOrEmpty(re.Url))
            {
                model.Url = re.Url;
            }
            else
            {
                model.StatusMessage = re.Message;
            }
        }
        else
        {
            if (e.Status != 1)
            {
                e.Status = (byte)2;
            }
            e.ReplayCount += (byte)1;
            Db.SaveChanges();
            model.Url = vc.Url;
        }
    }

    /// <summary>
    /// The id is not used; the method always renders the default view.
    /// </summary>
    public ActionResult SessionEnded(int id)
    {
        return View();
    }

    #endregion Player
}
