/*
 * Connects virtual classes (VClass) to a BBB conferencing server for the current tenant. It
 * creates or reuses meetings, builds join links, and reads, deletes and activates recordings.
 * Create, Join, Replay and Records each get an ApiClient through Client(ProviderId), whose URL and
 * secret come from ClientSettings, which caches them per company and provider id. Callback, logout
 * and client URLs come either from the built-in host templates or from tenant option templates.
 * Create changes the passed VClass in memory without saving it here, while RecordDelete and
 * RecordActive change BbbMeeting and VClass rows and call SaveChanges.
 */
using System.Security.Claims;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Bbb.ApiClient;
using Velvidor.Data;
using Velvidor.Extensions;
using Velvidor.Models;
using Velvidor.Services;
using static System.StringValidations;
namespace Velvidor.Live.Bbb
{
    /// <summary>
    /// Tenant-scoped service: CompanyId, CompanyKey, UserId, User, Db and Logger come from the
    /// DataService base, so every lookup and metadata value reflects the tenant and user of the
    /// current scope.
    /// </summary>
    public class BbbService : Velvidor.Services.DataService<BbbService>, IBbbService, ITenantService
    {
        /// <summary>
        /// Cast once in the constructor from the tenancy options value; every method reads timing,
        /// password, lock and URL settings from it on each call.
        /// </summary>
        private BbbOptions Options;
        /// <summary>
        /// Used only by CurrentHost, which tolerates it being null or having no active HttpContext.
        /// </summary>
        public Microsoft.AspNetCore.Http.IHttpContextAccessor HTA;
        /// <summary>
        /// Built-in templates: {0} is the current request host, {1} the class ImportGuid (session
        /// key) and {2} the VClassId; each is used only when the matching option template is empty.
        /// </summary>
        private string ReadyCallbackUrl = "https://{0}/Bbb/Ready?SessionKey={1}&VClassId={2}";
        private string EndCallbackUrl = "https://{0}/Bbb/Ended?SessionKey={1}&VClassId={2}";
        private string LogoutUrl = "https://{0}/Bbb/Logout?SessionKey={1}&VClassId={2}";
        private string ClientUrl = "https://{0}/Bbb/Client?SessionKey={1}&VClassId={2}";
        public BbbService(TenantServices<BbbService> services, Microsoft.AspNetCore.Http.IHttpContextAccessor hta, ITenancyOptions<BbbOptions> options, TDb db) : base(services, db)
        {
            this.Options = (BbbOptions)options.Value;
            HTA = hta;
        }
        public ApiSettings ClientSettings(int id)
        {
            // Cache key is company, a fixed tag and provider id, e.g. company 5 and provider 2
            // give "5_BbbSettings_2", so tenants sharing a provider id still get separate entries;
            // the lambda builds the settings for that key.
            return ((TenantServices<BbbService>)this.Services).Cache.TryGet<ApiSettings>(base.CompanyId.ToString() + "_BbbSettings_" + id.ToString(), () =>
            {
                // Only provider rows with Type 3 count, and the row's ApiUName column is what is
                // sent as the API secret.
                var p = this.Db.VClassProvider.FirstOrDefault(t => t.Type == 3 && t.ProviderId == id);
                if (p != null)
                {
                    return new ApiSettings
                    {
                        Url = p.Url,
                        Secret = p.ApiUName
                    };
                }
                else
                {
                    // With no matching provider row, fixed built-in URL and secret values are
                    // returned instead of failing.
                    return new ApiSettings
                    {
                        Url = "https://dev.conference-host.example",
                        Secret = "YOUR_BBB_SECRET"
                    };
                }
            });
        }
        /// <summary>
        /// Builds a new ApiClient on every call, so Create may make several clients for one
        /// request, all with the same settings.
        /// </summary>
        public Velvidor.Bbb.ApiClient.ApiClient Client(int id)
        {
            var c = ClientSettings(id);
            return new(c.Url, c.Secret);
        }
        public Velvidor.Bbb.ApiClient.ApiClient Client(int? id)
        {
            // A class with no provider falls back to the first enabled provider; if none is
            // enabled FindProvider returns 0, and ClientSettings(0) then yields the built-in
            // defaults unless a Type 3 row with ProviderId 0 exists.
            if (id == null)
            {
                id = FindProvider();
            }
            var c = ClientSettings(id.Value);
            return new(c.Url, c.Secret);
        }
        public int FindProvider()
        {
            // No ordering is applied, so when several providers are enabled the database decides
            // which one is returned.
            var p = this.Db.VClassProvider.FirstOrDefault(t => t.Enable);
            return (p != null) ? p.ProviderId : 0;
        }
        public Dictionary<string, string> MetaList(VClass v)
        {
            // Metadata sent with meeting creation; keys are fixed and distinct, so Add never meets
            // a duplicate, but v.Course and base.User must be loaded or the property reads throw.
            Dictionary<string, string> d = new();
            d.Add("meta_CompanyId", base.CompanyId.ToString());
            d.Add("meta_CompanyName", base.CompanyKey);
            d.Add("meta_CourseId", v.CourseId.ToString());
            d.Add("meta_CourseName", v.Course.Name);
            d.Add("meta_CUId", base.UserId.ToString());
            // Local server time, formatted with the current culture.
            d.Add("meta_CDate", DateTime.Now.ToString());
            d.Add("meta_CUName", base.User.FullName());
            d.Add("meta_VClassId", v.VClassId.ToString());
            // Empty when there is no request context, which leaves the built-in callback URLs
            // without a host part.
            var h = this.CurrentHost();
            if (this.Options.EndingEnable)
            {
                var value = string.Format(EndCallbackUrl, h, v.ImportGuid, v.VClassId);
                if (!string.IsNullOrEmpty(this.Options.EndCallbackUrl))
                {
                    // A custom template receives only ImportGuid as {0} and VClassId as {1}; it
                    // has no host slot, so it must carry its own host.
                    value = string.Format(Options.EndCallbackUrl, v.ImportGuid, v.VClassId);
                }
                d.Add("meta_endCallbackUrl", value);
            }
            if (this.Options.ReadyEnable)
            {
                var value = string.Format(ReadyCallbackUrl, h, v.ImportGuid, v.VClassId);
                if (!string.IsNullOrEmpty(this.Options.ReadyCallbackUrl))
                {
                    value = string.Format(Options.ReadyCallbackUrl, v.ImportGuid, v.VClassId);
                }
                // Both callback entries are added only when their Enable flag is on; with both off
                // the dictionary holds just the eight fixed entries.
                d.Add("meta_bbb-recording-ready-url", value);
            }
            return d;
        }
        /// <summary>
        /// Ensures a meeting exists for the class: a missing ImportGuid gets a new one, an existing
        /// one is checked on the server, and a new meeting is created unless one is already
        /// running. On success it sets v.Status to 1 and returns the server's meeting id as
        /// ImportKey.
        /// </summary>
        public async Task<VCCreated> Create(VClass v)
        {
            VCCreated model = new()
            {
                IsSuccess = false,
                Message = "Sanal sınıf oluşturulamadı !"
            };
            try
            {
                bool isMeeting = false;
                // First creation for this class: a fresh Guid becomes the meeting id and is
                // reported back through model.ImportGuid so the caller can store it.
                if (v.ImportGuid == null)
                {
                    v.ImportGuid = Guid.NewGuid();
                    model.ImportGuid = v.ImportGuid;
                }
                else
                {
                    var meeting = this.Client(v.ProviderId).MeetingInfo(v.ImportGuid.ToString()).Result;
                    // The meeting counts as existing only when the server did not answer notFound
                    // and returned a non-empty MeetingId; only then is the running state queried.
                    if (meeting.MessageKey != "velvidor.bbb.meetinginfo.notFound" && meeting.Data != null && !string.IsNullOrEmpty(meeting.Data.MeetingId))
                    {
                        var mr = this.Client(v.ProviderId).MeetingRunning(v.ImportGuid.ToString()).Result;
                        if (mr.Success)
                        {
                            var value = mr.Running;
                            if (value.Value)
                            {
                                isMeeting = true;
                            }
                        }
                    }
                    // Not running (ended, unknown or never created on the server): with
                    // MeetingRenew a new Guid starts a fresh meeting, otherwise the method returns
                    // a failure and nothing is created.
                    if (!isMeeting)
                    {
                        if (((BbbOptions)this.Options).MeetingRenew)
                        {
                            v.ImportGuid = Guid.NewGuid();
                            model.ImportGuid = v.ImportGuid;
                        }
                        else
                        {
                            isMeeting = true;
                            model.Set(false, "Sanal sınıf bulunamadı veya tamamlandı");
                            return model;
                        }
                    }
                }
                // isMeeting is true here only when the server reported the meeting as running, so
                // an already-running meeting returns success without a second create call.
                if (isMeeting == false)
                {
                    var c = this.Client(v.ProviderId);
                    int duration = v.Duration;
                    // Late creation shortens the meeting by the minutes already elapsed: Duration
                    // 60 started 15 minutes ago gives 45, and with DurationExtend 10 the server
                    // receives 55.
                    if (DateTime.Now > v.StartDate)
                    {
                        duration -= (int)(DateTime.Now - v.StartDate).TotalMinutes;
                    }
                    // WelcomeMessage is a format string whose {0} becomes the class name;
                    // maxParticipants is sent only when the option is set and positive, otherwise
                    // null.
                    CreateParameter p = new(this.MetaList(v))
                    {
                        ServerUrl = c.Url,
                        ServerSecret = c.Secret,
                        name = v.Name,
                        meetingID = v.ImportGuid.ToString(),
                        attendeePW = this.Options.AttendeePW,
                        moderatorPW = this.Options.ModeratorPW,
                        welcome = string.Format(this.Options.WelcomeMessage, v.Name),
                        maxParticipants = (this.Options.ParticipantsMax > 0 && this.Options.ParticipantsMax != null) ? this.Options.ParticipantsMax : null,
                        record = this.Options.Record,
                        duration = duration + this.Options.DurationExtend,
                        isBreakout = false,
                        moderatorOnlyMessage = this.Options.ModeratorOnlyMessage,
                        autoStartRecording = this.Options.AutoStartRecording,
                        allowStartStopRecording = this.Options.AllowStartStopRecording,
                        webcamsOnlyForModerator = this.Options.WebcamsOnlyForModerator,
                        logo = this.Options.Logo,
                        bannerText = this.Options.BannerText,
                        bannerColor = this.Options.BannerColor,
                        copyright = this.Options.Copyright,
                        muteOnStart = this.Options.MuteOnStart,
                        allowModsToUnmuteUsers = this.Options.AllowModsToUnmuteUsers,
                        lockSettingsDisableCam = this.Options.LockSettingsDisableCam,
                        lockSettingsDisableMic = this.Options.LockSettingsDisableMic,
                        lockSettingsDisablePrivateChat = this.Options.LockSettingsDisablePrivateChat,
                        lockSettingsDisablePublicChat = this.Options.LockSettingsDisablePublicChat,
                        lockSettingsDisableNote = this.Options.LockSettingsDisableNote,
                        lockSettingsLockedLayout = this.Options.LockSettingsLockedLayout,
                        lockSettingsLockOnJoin = this.Options.LockSettingsLockOnJoin,
                        lockSettingsLockOnJoinConfigurable = this.Options.LockSettingsLockOnJoinConfigurable,
                        guestPolicy = this.Options.GuestPolicy
                    };
                    // A {SessionKey} token in the moderator-only message is replaced with the
                    // meeting Guid, so moderators can see the session key in the meeting.
                    if (IsNotNullOrEmpty((string?)p.moderatorOnlyMessage))
                    {
                        if(v.ImportGuid != null)
                            p.moderatorOnlyMessage = p.moderatorOnlyMessage.Replace("{SessionKey}", v.ImportGuid.ToString());
                    }
                    // Only files whose link and stored file are both not deleted are attached.
                    var files = Db.VClassFile.Join(Db.StorageFile, vf => vf.FileId, f => f.FileId, (vf, f) => new { vf, f }).Where(q => q.vf.VClassId == v.VClassId && !q.vf.Deleted && !q.f.Deleted).Select(d => new { d.f.Url, d.f.Name }).ToList();
                    foreach (var f in files)
                    {
                        // Each attached file's Url goes to BBB as a presentation to preload.
                        p.Files.Add(f.Url);
                    }
                    // With LogoutEnable off no logoutURL is set; a custom LogoutUrl template takes
                    // ImportGuid as {0} and VClassId as {1}, like the callback templates.
                    if (this.Options.LogoutEnable)
                    {
                        var lg = string.Format(LogoutUrl, this.CurrentHost(), v.ImportGuid, v.VClassId);
                        if (!string.IsNullOrEmpty(this.Options.LogoutUrl))
                        {
                            lg = string.Format(Options.LogoutUrl, v.ImportGuid, v.VClassId);
                        }
                        p.logoutURL = lg;
                    }
                    var result = await this.Client(v.ProviderId).MeetingCreate(p);
                    if (result.Success)
                    {
                        // A successful call that returns no MeetingId is still a failure:
                        // ImportGuid is cleared in the result so the caller does not store it,
                        // though v keeps the Guid assigned above.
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
            catch (Exception e)
            {
                // Any exception, including from the server queries, is turned into an error result
                // instead of propagating.
                model.SetError(e);
            }
            return model;
        }
        /// <summary>
        /// Builds a join link for the current user; the moderator flag picks the moderator or
        /// attendee password, and that is what decides the role the server grants.
        /// </summary>
        public async Task<VCJoined> Join(VClass vc, bool moderator = false)
        {
            var model = new VCJoined
            {
                IsSuccess = false,
                Message = "Sanal Sınıf kaydınız yapılamadı !"
            };
            try
            {
                JoinParameter p = new()
                {
                    meetingID = vc.ImportGuid.ToString(),
                    userID = this.UserId.ToString(),
                    fullName = this.User.FullName(),
                    redirect = "true",
                    password = moderator ? this.Options.ModeratorPW : this.Options.AttendeePW
                };
                // The built-in client template is filled with host as {0}, VClassId as {1} and
                // ImportGuid as {2}; a custom ClientUrl template gets VClassId as {0} and
                // ImportGuid as {1}.
                if (this.Options.ClientEnable)
                {
                    var causerl = string.Format(ClientUrl, this.CurrentHost(), vc.VClassId, vc.ImportGuid);
                    if (!string.IsNullOrEmpty(this.Options.ClientUrl))
                    {
                        causerl = string.Format(Options.ClientUrl, vc.VClassId, vc.ImportGuid);
                    }
                    p.clientURL = causerl;
                }
                var result = await this.Client(vc.ProviderId).Join(p);
                // The URL the join request resolved to is returned; success is reported only when
                // it is non-empty.
                model.Url = result.ResponseUri;
                if (!string.IsNullOrEmpty(model.Url))
                {
                    model.Set(true, "ok");
                }
            }
            catch (Exception e)
            {
                model.SetError(e);
            }
            return model;
        }
        /// <summary>
        /// Maps the class state to a replay answer: no ImportGuid means not started; Status up to 2
        /// queries the server for recordings; Status 3 uses the stored Url or queries when it is
        /// empty; any higher Status reports that packing is still pending without asking the
        /// server.
        /// </summary>
        public async Task<VCReplay> Replay(VClass vc)
        {
            VCReplay model = new()
            {
                ImportKey = vc.ImportGuid?.ToString(),
                Url = vc.Url,
                IsSuccess = false,
                Message = "Sanal Sınıf kaydınız yapılamadı !"
            };
            if (vc.ImportGuid != null)
            {
                // ReplayRecords may upgrade the result to MeetingPacked and overwrite the preset
                // failure message.
                if (vc.Status <= 2)
                {
                    model.Status = VCStatus.MeetingBeingPacked;
                    model.Set(false, "Sanal Sınıf tamamlandı, sonradan izlemek için paketlenmesi bekleniyor !");
                    await ReplayRecords(vc, model);
                }
                else if (vc.Status == 3)
                {
                    if (!string.IsNullOrEmpty(model.Url))
                    {
                        model.Status = VCStatus.MeetingPacked;
                        model.Url = vc.Url;
                    }
                    else
                    {
                        model.Status = VCStatus.MeetingBeingPacked;
                        await ReplayRecords(vc, model);
                    }
                }
                else
                {
                    model.Status = VCStatus.MeetingBeingPacked;
                    model.Set(false, "Sanal Sınıf tamamlandı, sonradan izlemek için paketlenmesi bekleniyor !");
                }
            }
            else
            {
                model.Status = VCStatus.MeetingNotStarted;
                model.Set(false, "Sanal Sınıf Yapılmadı");
            }
            // A packed result found from the stored Url or from recordings always ends as success.
            if (model.Status == VCStatus.MeetingPacked)
            {
                model.Set(true, "ok");
            }
            return model;
        }
        /// <summary>
        /// Queries recordings for model.ImportKey and writes the outcome into the passed model. A
        /// single recording with a playback becomes model.Url, several become model.Records, none
        /// means still being packed, and a failed call means an error.
        /// </summary>
        public async Task ReplayRecords(VClass v, VCReplay model)
        {
            RecordingParameter p = new()
            {
                MeetingId = model.ImportKey
            };
            var t = await this.Client(v.ProviderId).RecordingList(p);
            if (t.Success && t.Data != null)
            {
                var list = t.Data;
                if (list.Count > 0)
                {
                    if (list.Count == 1)
                    {
                        var r = list[0];
                        // A single recording with no playback entry leaves the model unchanged, so
                        // the caller's status and message stand.
                        if (r.playback.Count > 0)
                        {
                            model.Url = r.playback[0].url;
                            model.Status = VCStatus.MeetingPacked;
                            model.Set(true, "ok");
                        }
                    }
                    else if (list.Count > 1)
                    {
                        // With several recordings the status is packed even if none of them has a
                        // playback, in which case Records stays empty.
                        model.Status = VCStatus.MeetingPacked;
                        model.Records = new();
                        foreach (var r in list)
                        {
                            VCRecord vr = new()
                            {
                                RecordId = r.recordID,
                                Size = r.size,
                                StartTime = r.startTime,
                                EndTime = r.endTime,
                                State = r.state,
                                ParticipantsCount = r.participants,
                                Published = r.published,
                            };
                            // Only recordings with at least one playback are listed, and only the
                            // first playback URL is kept.
                            if (r.playback.Count > 0)
                            {
                                vr.Url = r.playback[0].url;
                                model.Records.Add(vr);
                            }
                            // Success is set on every pass of the loop, so it holds as soon as the
                            // list has at least one recording.
                            model.Set(true, "ok");
                        }
                    }
                    else
                    {
                        model.Set(true, "İzlemek istediğiniz kaydı seçin");
                    }
                }
                else
                {
                    model.Status = VCStatus.MeetingBeingPacked;
                    model.Set(false, "Sanal Sınıf hazırlanıyor, lütfen daha sonra deneyin !");
                }
            }
            else
            {
                model.Status = VCStatus.ErrorOnMeeting;
                model.Set(false, "Sanal Sınıf paketlenemedi lütfen daha sonra tekrar deneyin");
            }
            return;
        }
        /// <summary>
        /// Returns every recording of the class's meeting that has a playback URL; the list is
        /// empty when the class has no ImportGuid or the server call fails.
        /// </summary>
        public async Task<List<VCRecord>> Records(VClass v)
        {
            List<VCRecord> result = new();
            if (v.ImportGuid != null)
            {
                RecordingParameter p = new()
                {
                    MeetingId = v.ImportGuid.ToString()
                };
                var t = await this.Client(v.ProviderId).RecordingList(p);
                if (t.Success && t.Data != null)
                {
                    var list = t.Data;
                    foreach (var r in list)
                    {
                        VCRecord vr = new()
                        {
                            RecordId = r.recordID,
                            Size = r.size,
                            StartTime = r.startTime,
                            EndTime = r.endTime,
                            State = r.state,
                            ParticipantsCount = r.participants,
                            Published = r.published,
                        };
                        if (r.playback.Count > 0)
                        {
                            vr.Url = r.playback[0].url;
                            result.Add(vr);
                        }
                    }
                }
            }
            return result;
        }
        public bool RecordDeleteResult(VClass v, string RecordId)
        {
            // True only when the server both reports success and confirms the recording was
            // deleted.
            var result = this.Client(v.ProviderId).RecordingDelete(RecordId).Result;
            return result.Success && result.Deleted;
        }
        /// <summary>
        /// Soft-deletes a stored meeting recording of this company, or with Return set restores a
        /// deleted one. Return on a record that is not deleted falls through to the delete branch.
        /// </summary>
        public TResult RecordDelete(int id, string RecordId, bool Return = false)
        {
            TResult model = new();
            try
            {
                var record = this.Db.BbbMeeting.Include(i => i.VClass).Include(i => i.Provider).FirstOrDefault(r => r.CompanyId == this.CompanyId && r.VClassId == id && r.MeetingId == RecordId);
                if (record != null)
                {
                    if (Return && record.Deleted)
                    {
                        record.Deleted = false;
                    }
                    else
                    {
                        record.Status = 10;
                        record.Deleted = true;
                        record.DUId = base.UserId;
                        record.DUName = base.UserFullName;
                        record.DDate = DateTime.Now;
                        // When the deleted record is the class's current meeting, or the class has
                        // none, the newest other non-deleted recording by CDate becomes current.
                        if (record.VClass.ImportGuid == null || record.VClass.ImportGuid == record.VClassKey)
                        {
                            var list = this.Db.BbbMeeting.Where(t => t.VClassId == record.VClassId && t.MeetingId != record.MeetingId && !t.Deleted).ToList();
                            if (list.Count() > 0)
                            {
                                var l_last = list.OrderByDescending(t => t.CDate).FirstOrDefault();
                                record.VClass.ImportGuid = l_last.VClassKey;
                                // For a recording with Status above 4 the class is marked as
                                // packed (Status 3) and its Url points at that provider's playback
                                // page.
                                if (l_last.Status > 4)
                                {
                                    // {0} is the provider base URL and {1} the meeting id.
                                    var link = "{0}/playback/presentation/2.0/playback.html?meetingId={1}";
                                    record.VClass.Status = 3;
                                    record.VClass.Url = string.Format(link, l_last.Provider.Url, l_last.MeetingId);
                                }
                            }
                        }
                    }
                    // One SaveChanges writes both the BbbMeeting row and any VClass changes made
                    // through the navigation property.
                    this.Db.SaveChanges();
                    model.Set(true, "Kayıt silindi !");
                }
                else
                {
                    model.Set(false, "Kayıt bulunamadı !");
                }
            }
            catch (Exception e)
            {
                // On failure the error is only logged; the model is returned without Set being
                // called.
                this.Logger.LogError(e, "bbb.record.delete.error");
            }
            return model;
        }
        /// <summary>
        /// Makes the given recording the class's default replay: its VClassKey becomes the class
        /// ImportGuid, Status becomes 3, and Url is the transferred copy when one exists, otherwise
        /// the provider's playback page for that meeting.
        /// </summary>
        public TResult RecordActive(int id, string RecordId)
        {
            TResult model = new();
            try
            {
                var record = this.Db.BbbMeeting.Include(i => i.VClass).Include(i => i.Provider).FirstOrDefault(r => r.CompanyId == this.CompanyId && r.VClassId == id && r.MeetingId == RecordId);
                if (record != null)
                {
                    record.VClass.ImportGuid = record.VClassKey;
                    record.VClass.Status = 3;
                    if (!string.IsNullOrEmpty(record.TransferUrl))
                    {
                        record.VClass.Url = record.TransferUrl;
                    }
                    else
                    {
                        record.VClass.Url = string.Format("{0}/playback/presentation/2.0/playback.html?meetingId={1}", record.Provider.Url, record.MeetingId);
                    }
                    this.Db.SaveChanges();
                    model.Set(true, "Varsayılan kayıt değiştirildi");
                }
                else
                {
                    model.Set(false, "Kayıt bulunamadı !");
                }
            }
            catch (Exception e)
            {
                this.Logger.LogError(e, "bbb.record.active.error");
            }
            return model;
        }
        /// <summary>
        /// Returns the request's Host header value (including any port), or an empty string outside
        /// a request, e.g. in background work.
        /// </summary>
        public string CurrentHost()
        {
            if (HTA != null && HTA.HttpContext != null && HTA.HttpContext.Request != null)
            {
                if (HTA.HttpContext.Request.Host.HasValue == true)
                {
                    return HTA.HttpContext.Request.Host.Value;
                }
            }
            return "";
        }
        /// <summary>
        /// Classifies the current time against the join window, which opens BeforeStartTime minutes
        /// before startDate and closes AfterEndTime minutes after the class ends. With before 15,
        /// duration 60 and after 30, the window runs from 15 minutes before start to 90 minutes
        /// after start; 20 minutes before start gives Will, exactly 15 before gives Started (both
        /// ends inclusive), 91 after gives Done.
        /// </summary>
        public VCStarted CheckTime(DateTime startDate, int duration)
        {
            int before = this.Options.BeforeStartTime;
            int after = this.Options.AfterEndTime;
            DateTime be = startDate.AddMinutes(-before);
            DateTime end = startDate.AddMinutes(duration + after);
            // Compared with local DateTime.Now, so startDate must be in the same local time for
            // the window to line up.
            DateTime now = DateTime.Now;
            if (now < be)
            {
                return VCStarted.Will;
            }
            else if (be <= now && now <= end)
            {
                return VCStarted.Started;
            }
            else
            {
                return VCStarted.Done;
            }
        }
    }
}
