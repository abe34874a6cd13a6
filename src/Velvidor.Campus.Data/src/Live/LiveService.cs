/*
 * Lists, edits, saves, batch-updates and exports audit records for session statistics of the
 * current company. AuditTable, AuditQuery and AuditNext start from SessionStats rows limited to
 * the company, an active term, courses with AuditEnable set and sessions whose Status is 9, then
 * narrow them by optional filters taken from the request model. AuditExport applies the same kind
 * of filters to VClass rows instead, so classes without a matching meeting still appear. Writes go
 * through the inherited Db context and stamp the signed-in user's id and name. AuditBatch reuses
 * AuditQuery to select rows and AuditCreate to build audits for sessions that have none.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using Velvidor.Services;
using Velvidor.Extensions.IE;
using Velvidor.Extensions.Template;
using Velvidor.Live.Models;
using Velvidor.Live.ViewModels;
using Velvidor.Data;
using Velvidor.Live.Data;
using Velvidor.Platform;

namespace Velvidor.Live
{
    public class LiveService : DataService<LiveService>, ILiveService
    {
        /// <summary>
        /// Handed to ToTable in AuditTable together with the query and paging model.
        /// </summary>
        ITemplateService Razor;
        LiveDb LDb;

        public LiveService(TenantServices<LiveService> services, TDb db, LiveDb ldb, ITemplateService razor)
            : base(services, db)
        {
            Razor = razor;
            LDb = ldb;
        }

        /// <summary>
        /// Builds the paged audit list by applying the scope filter, the user filter and the
        /// optional model filters, then handing the result to ToTable. Each filter is added only
        /// when its model value is present, so an empty model returns every in-scope session.
        /// </summary>
        public TableResult<AuditView> AuditTable(AuditIndex model, IUserFilter user)
        {
            var q = Db.SessionStats.Where(t => t.CompanyId == CompanyId && t.Meeting.Term.IsActive && t.Meeting.Course.AuditEnable.Value && t.Session.Status == 9).UserFilter(user);

            // Counted after the scope and user filter but before any optional filter, and passed
            // to ToTable next to the filtered query. Moving this line below the filters would
            // change the number ToTable receives.
            var qc = q.Count();

            if (model.FacultyId != null) { q = q.Where(t => t.Meeting.Course.FacultyId == model.FacultyId.Value); }

            if (model.UnitId != null) { q = q.Where(t => t.Meeting.Course.UnitId == model.UnitId.Value); }

            if (model.CourseId != null) { q = q.Where(t => t.Meeting.CourseId == model.CourseId.Value); }

            if (model.GroupId != null) { q = q.Where(t => t.Meeting.VClassGroup.Any(vg => vg.GroupId == model.GroupId.Value)); }

            if (!string.IsNullOrEmpty(model.SearchBox)) { q = q.Where(e => e.Meeting.Name.Contains(model.SearchBox)); }

            // Status 1 keeps sessions with a saved audit whose Audit flag is true. Any other
            // non-null value, such as 0 or 2, keeps sessions with no audit row or with Audit not
            // true.
            if (model.Status != null)
            {
                if (model.Status == 1) //Denetleme yapılmış
                {
                    q = q.Where(t => t.SessionAudit != null && t.SessionAudit.Audit);
                }
                else //Denetleme yapılmamış
                {
                    q = q.Where(t => t.SessionAudit == null || t.SessionAudit.Audit != true);
                }
            }

            if (model.WeekStart != null) { q = q.Where(t => t.Meeting.WeekStart == model.WeekStart); }

            //Tarih aralığı
            if (!string.IsNullOrEmpty(model.DateRange))
            {
                // The range is split on every '-', so only a value with exactly one dash yields
                // two parts. A value with more dashes gives more than two parts and the whole date
                // filter is skipped. Each side is converted separately, and a side that fails to
                // convert leaves that bound open.
                var dates = model.DateRange.Split('-');
                if (dates.Length == 2)
                {
                    var date1 = dates[0].ToDateTime();
                    var date2 = dates[1].ToDateTime();
                    if (date1 != null) { q = q.Where(t => t.Meeting.StartDate >= date1); }
                    if (date2 != null) { q = q.Where(t => t.Meeting.StartDate <= date2.Value); }
                }
            }
            //Zaman aralığı
            if (!string.IsNullOrEmpty(model.TimeRange))
            {
                // For "09:00-12:30", TryParse gives 9 h and 12 h 30 min, so only meetings starting
                // between those times of day are kept, on any date. A side that fails to parse
                // adds no bound.
                var times = model.TimeRange.Split('-');
                if (times.Length == 2)
                {
                    TimeSpan t1, t2;
                    if (TimeSpan.TryParse(times[0], out t1)) { q = q.Where(t => t.Meeting.StartDate.TimeOfDay >= t1); }
                    if (TimeSpan.TryParse(times[1], out t2)) { q = q.Where(t => t.Meeting.StartDate.TimeOfDay <= t2); }
                }
            }

            return ToTable<SessionStats, AuditView>(q, model, qc, Razor, true);

        }

        /// <summary>
        /// Projects the single session with this SessionId, visible to the user, into the edit view
        /// model. The result comes from Project and may be empty when the id is not visible.
        /// </summary>
        public AuditEdit AuditEdit(int id, IUserFilter user)
        {
            var q = Db.SessionStats.UserFilter(user).Where(t => t.SessionId == id);

            var view = Project<AuditEdit>(q);

            return view;
        }

        /// <summary>
        /// Finds the session to audit after the current one. It applies the same scope as the list,
        /// keeps only sessions with no audit or with Audit not true, and excludes the session being
        /// edited. It then narrows by the T-prefixed filters carried on the edit model.
        /// </summary>
        public int? AuditNext(AuditEdit audit, IUserFilter user)
        {
            var q = Db.SessionStats.UserFilter(user).Where(t => t.CompanyId == this.CompanyId
                && t.Meeting.Term.IsActive
                && t.Meeting.Course.AuditEnable.Value
                && (t.SessionAudit == null || t.SessionAudit.Audit != true)
                && t.SessionId != audit.SessionId
                && t.Session.Status == 9);

            if (audit.TWeekStart != null) { q = q.Where(t => t.Meeting.WeekStart == audit.TWeekStart.Value); }

            if (audit.TFacultyId != null) { q = q.Where(t => t.Meeting.Course.FacultyId == audit.TFacultyId.Value); }

            if (audit.TUnitId != null) { q = q.Where(t => t.Meeting.Course.UnitId == audit.TUnitId.Value); }

            if (audit.TCourseId != null) { q = q.Where(t => t.Meeting.CourseId == audit.TCourseId.Value); }

            if (audit.TGroupId != null) { q = q.Where(t => t.Meeting.VClassGroup.Any(gt => gt.GroupId == audit.TGroupId.Value)); }

            // Ordering by meeting start time returns the earliest-starting match. Only the id is
            // selected, and null is returned when no session is left.
            var vclass = q.OrderBy(o => o.Meeting.StartDate).Select(s => new { SessionId = s.SessionId }).FirstOrDefault();

            if (vclass != null)
            {
                return vclass.SessionId;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Creates or updates the audit for one session and saves it, returning success or the
        /// caught error in a TResult.
        /// </summary>
        public TResult AuditUpdate(AuditEdit model, IUserFilter user)
        {
            TResult r = new TResult();
            try
            {
                // Lookup is by SessionId through the user filter. A user who cannot see an
                // existing audit therefore goes down the create branch.
                var audit = Db.SessionAudit.UserFilter(user).FirstOrDefault(t => t.SessionId == model.SessionId);

                // A new audit gets the company, room, meeting, session and creator stamp. The
                // update stamp and audit values below are written for both new and existing rows.
                if (audit == null)
                {
                    audit = new SessionAudit
                    {
                        CompanyId = CompanyId,
                        RoomId = model.RoomId,
                        MeetingId = model.MeetingId,
                        SessionId = model.SessionId,
                        CUId = UserId.Value,
                        CUName = UserFullName,
                        CDate = DateTime.Now,
                    };
                    Db.SessionAudit.Add(audit);
                }
                audit.UUId = UserId.Value;
                audit.UUName = UserFullName;
                audit.UDate = DateTime.Now;

                audit.Audit = true;
                // The .Value reads throw when the form left these fields empty. The catch block
                // then returns the error instead of saving.
                audit.Confirm = model.Confirm.Value;
                audit.AuditTeacher = model.AuditTeacher.Value;
                audit.AuditModerators = model.AuditModerators;
                audit.AuditDuration = model.AuditDuration.Value;
                audit.AuditCam = model.AuditCam.Value;
                audit.AuditVoice = model.AuditVoice.Value;
                audit.AuditVoiceQuality = model.AuditVoiceQuality.Value;
                audit.AuditScreenShare = model.AuditScreenShare.Value;
                audit.AuditPresentation = model.AuditPresentation.Value;
                audit.AuditPoll = model.AuditPoll.Value;
                audit.AuditMessage = model.AuditMessage.Value;
                audit.AuditDescription = model.AuditDescription;

                Db.SaveChanges();

                r.Set(true, "Kayıt yapıldı");
            }
            catch (Exception ex)
            {
                r.SetError(ex);
                Logger.LogError(ex, "velvidor.live.audit.update.error:{SessionId}", model.SessionId);
            }
            return r;
        }


        /// <summary>
        /// Runs a bulk action over every session AuditQuery returns and reports how many rows
        /// changed. SessionAudit is loaded with the rows so each branch can tell whether an audit
        /// exists. An action other than the three handled returns 0 with no changes.
        /// </summary>
        public int AuditBatch(AuditIndex model, IUserFilter user)
        {
            var q = AuditQuery(model, user).Include(i => i.SessionAudit).ToList();

            if (model.BAction == BatchAction.Delete) //Denetleme kaldır
            {
                // Delete removes only audits that exist. The count is the number removed, not the
                // number of sessions matched.
                var audits = q.Where(s => s.SessionAudit != null).Select(t => t.SessionAudit).ToList();

                Db.SessionAudit.RemoveRange(audits);
                Db.SaveChanges();
                return audits.Count();
            }
            else if (model.BAction == BatchAction.Approved) //Onayla
            {
                var c = 0;
                // Each session with an audit whose Confirm is not 1 is switched to 1. Each session
                // without an audit gets a new one built by AuditCreate with Confirm 1. Sessions
                // already at 1 are skipped and not counted: of three sessions at Confirm 1,
                // Confirm 2 and no audit, c ends at 2.
                foreach (var s in q)
                {
                    if (s.SessionAudit != null && s.SessionAudit.Confirm != 1)
                    {
                        s.SessionAudit.Confirm = 1; c++;
                    }
                    else
                    {
                        if (s.SessionAudit == null) //Denetleme ekle
                        {
                            AuditCreate(s, 1); c++;
                        }
                    }
                    // Changes are saved once per session inside the loop, so rows handled before a
                    // failing save stay stored.
                    Db.SaveChanges();
                }
                return c;
            }
            else if (model.BAction == BatchAction.Rejected) //Reddet
            {
                var c = 0;
                // Mirrors the approve branch with Confirm 2. Existing audits not already at 2 are
                // switched, sessions without an audit get a new one, and audits already at 2 are
                // left uncounted.
                foreach (var s in q)
                {
                    if (s.SessionAudit != null && s.SessionAudit.Confirm != 2)
                    {
                        s.SessionAudit.Confirm = 2; c++;
                    }
                    else
                    {
                        if (s.SessionAudit == null) //Denetleme ekle
                        {
                            AuditCreate(s, 2); c++;
                        }

                    }
                    Db.SaveChanges();
                }

                return c;
            }

            return 0;
        }

        /// <summary>
        /// Builds an audit from the session's own counters and assigns it to the session's
        /// navigation property without saving. Because the session is tracked by the context, the
        /// caller's SaveChanges inserts the new audit.
        /// </summary>
        public void AuditCreate(SessionStats session, int confirm)
        {
            // Each boolean flag is true when its matching counter is above zero; for example,
            // CamCount 3 sets AuditCam true and PollCount 0 sets AuditPoll false. AuditTeacher is
            // always true and AuditVoiceQuality is fixed at 2. Creator and updater stamps are both
            // the current user.
            session.SessionAudit = new SessionAudit
            {
                CompanyId = CompanyId,
                SessionId = session.SessionId,
                RoomId = session.RoomId,
                MeetingId = session.MeetingId,
                Audit = true,
                AuditCam = session.CamCount > 0 ? true : false,
                AuditDescription = "Toplu işlem ile muaf yapıldı",
                AuditDuration = session.DurationRecord,
                AuditMessage = session.MessageCount > 0,
                AuditModerators = session.Moderators,
                AuditPoll = session.PollCount > 0,
                AuditPresentation = session.PresentationCount > 0,
                AuditScreenShare = session.ScreenCount > 0,
                AuditTeacher = true,
                AuditVoice = session.VoiceCount > 0,
                AuditVoiceQuality = 2,
                Confirm = confirm,
                CDate = DateTime.Now,
                CUId = UserId.Value,
                CUName = UserFullName,
                UDate = DateTime.Now,
                UUId = UserId.Value,
                UUName = UserFullName,

            };
        }

        /// <summary>
        /// Builds an unexecuted export query over VClass rather than SessionStats, so classes with
        /// no session statistics can appear. The same optional filters apply, read from the class's
        /// own columns.
        /// </summary>
        public IQueryable<AuditExport> AuditExport(AuditIndex model, IUserFilter user)
        {
            var q = Db.VClass.Where(t => t.Course.CompanyId == CompanyId && t.Term.IsActive && t.Course.AuditEnable.Value).UserFilter(user);

            if (model.FacultyId != null) { q = q.Where(t => t.Course.FacultyId == model.FacultyId.Value); }

            if (model.UnitId != null) { q = q.Where(t => t.Course.UnitId == model.UnitId.Value); }

            if (model.CourseId != null) { q = q.Where(t => t.CourseId == model.CourseId.Value); }

            if (model.GroupId != null) { q = q.Where(t => t.VClassGroup.Any(vg => vg.GroupId == model.GroupId.Value)); }

            if (!string.IsNullOrEmpty(model.SearchBox)) { q = q.Where(e => e.Name.Contains(model.SearchBox)); }

            // A class counts as audited when any of its audits has Audit true. Otherwise it
            // matches the not-audited branch, including classes with no audits at all.
            if (model.Status != null)
            {
                if (model.Status == 1) //Denetleme yapılmış
                {
                    q = q.Where(t => t.SessionAudit != null && t.SessionAudit.Any(sa => sa.Audit));
                }
                else //Denetleme yapılmamış
                {
                    q = q.Where(t => t.SessionAudit == null || !t.SessionAudit.Any(sa => sa.Audit));
                }

            }

            if (model.WeekStart != null) { q = q.Where(t => t.WeekStart == model.WeekStart); }

            //Tarih aralığı
            if (!string.IsNullOrEmpty(model.DateRange))
            {
                var dates = model.DateRange.Split('-');
                if (dates.Length == 2)
                {
                    var date1 = dates[0].ToDateTime();
                    var date2 = dates[1].ToDateTime();
                    if (date1 != null) { q = q.Where(t => t.StartDate >= date1); }
                    if (date2 != null) { q = q.Where(t => t.StartDate <= date2.Value); }
                }
            }
            //Zaman aralığı
            if (!string.IsNullOrEmpty(model.TimeRange))
            {
                var times = model.TimeRange.Split('-');
                if (times.Length == 2)
                {
                    TimeSpan t1, t2;
                    if (TimeSpan.TryParse(times[0], out t1)) { q = q.Where(t => t.StartDate.TimeOfDay >= t1); }
                    if (TimeSpan.TryParse(times[1], out t2)) { q = q.Where(t => t.StartDate.TimeOfDay <= t2); }
                }
            }

            // The join with DefaultIfEmpty is a left join, so a class with no meeting still yields
            // a row with me null. In that case Status falls back to 2 and every audit column is
            // null, except Audit, which is false.
            var query = from v in q
                        join m in Db.BbbMeeting on v.VClassId equals m.VClassId into mt
                        from me in mt.DefaultIfEmpty()
                        select new AuditExport
                        {
                            FacultyName = v.Course.Faculty.FacultyName,
                            UnitName = v.Course.Unit.UnitName,
                            CourseCode = v.Course.Code,
                            CourseName = v.Course.Name,
                            GroupName = (v.Group != null) ? v.Group.Name : null,
                            Teachers = (v.Group != null) ? v.Group.GroupStats.TeacherNames : null,
                            WeekStart = v.WeekStart,
                            Duration = v.Duration,
                            Status = (me != null) ? me.Status : 2,
                            AuditContent = (v.Group != null) ? v.Group.ContentGroup.Any(c => c.Content.Deleted != true && c.Content.WeekStart == v.WeekStart) : false,
                            Audit = (me != null && me.SessionAudit != null) ? (bool?)me.SessionAudit.Audit == true : false,
                            Confirm = (me != null && me.SessionAudit != null) ? (int?)me.SessionAudit.Confirm : null,
                            AuditDuration = (me != null && me.SessionAudit != null) ? (int?)me.SessionAudit.AuditDuration : null,
                            AuditPresentation = (me != null && me.SessionAudit != null) ? (bool?)me.SessionAudit.AuditPresentation : null,
                            AuditCam = (me != null && me.SessionAudit != null) ? (bool?)me.SessionAudit.AuditCam : null,
                            AuditVoice = (me != null && me.SessionAudit != null) ? (bool?)me.SessionAudit.AuditVoice : null,
                            AuditScreen = (me != null && me.SessionAudit != null) ? (bool?)me.SessionAudit.AuditScreenShare : null,
                            AuditVoiceQuality = (me != null && me.SessionAudit != null) ? (int?)me.SessionAudit.AuditVoiceQuality : null,
                            AuditPoll = (me != null && me.SessionAudit != null) ? (bool?)me.SessionAudit.AuditPoll : null,
                            AuditMessage = (me != null && me.SessionAudit != null) ? (bool?)me.SessionAudit.AuditMessage : null,
                            AuditDescription = (me != null && me.SessionAudit != null) ? me.SessionAudit.AuditDescription : null
                        };

            // Sorted by faculty name, then unit name, then week. The query stays deferred until
            // the caller enumerates it.
            return query.OrderBy(o => o.FacultyName).ThenBy(o => o.UnitName).ThenBy(o => o.WeekStart);
        }

        /// <summary>
        /// Returns the same filtered session set as AuditTable, without the pre-filter count or
        /// paging. AuditBatch uses it so that a bulk action covers exactly the rows the current
        /// filters select. Changing a filter here changes which sessions a batch action touches.
        /// </summary>
        public IQueryable<SessionStats> AuditQuery(AuditIndex model, IUserFilter user)
        {
            var q = Db.SessionStats.Where(t => t.CompanyId == CompanyId && t.Meeting.Term.IsActive && t.Meeting.Course.AuditEnable.Value && t.Session.Status == 9).UserFilter(user);

            if (model.FacultyId != null) { q = q.Where(t => t.Meeting.Course.FacultyId == model.FacultyId.Value); }

            if (model.UnitId != null) { q = q.Where(t => t.Meeting.Course.UnitId == model.UnitId.Value); }

            if (model.CourseId != null) { q = q.Where(t => t.Meeting.CourseId == model.CourseId.Value); }

            if (model.GroupId != null) { q = q.Where(t => t.Meeting.VClassGroup.Any(vg => vg.GroupId == model.GroupId.Value)); }

            if (!string.IsNullOrEmpty(model.SearchBox)) { q = q.Where(e => e.Meeting.Name.Contains(model.SearchBox)); }

            if (model.Status != null)
            {
                if (model.Status == 1) //Denetleme yapılmış
                {
                    q = q.Where(t => t.SessionAudit != null && t.SessionAudit.Audit);
                }
                else //Denetleme yapılmamış
                {
                    q = q.Where(t => t.SessionAudit == null || t.SessionAudit.Audit != true);
                }
            }

            if (model.WeekStart != null) { q = q.Where(t => t.Meeting.WeekStart == model.WeekStart); }

            //Tarih aralığı
            if (!string.IsNullOrEmpty(model.DateRange))
            {
                var dates = model.DateRange.Split('-');
                if (dates.Length == 2)
                {
                    var date1 = dates[0].ToDateTime();
                    var date2 = dates[1].ToDateTime();
                    if (date1 != null) { q = q.Where(t => t.Meeting.StartDate >= date1); }
                    if (date2 != null) { q = q.Where(t => t.Meeting.StartDate <= date2.Value); }
                }
            }
            //Zaman aralığı
            if (!string.IsNullOrEmpty(model.TimeRange))
            {
                var times = model.TimeRange.Split('-');
                if (times.Length == 2)
                {
                    TimeSpan t1, t2;
                    if (TimeSpan.TryParse(times[0], out t1)) { q = q.Where(t => t.Meeting.StartDate.TimeOfDay >= t1); }
                    if (TimeSpan.TryParse(times[1], out t2)) { q = q.Where(t => t.Meeting.StartDate.TimeOfDay <= t2); }
                }
            }
            return q;
        }
    }

}
