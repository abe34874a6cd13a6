/*
 * Scheduled worker that checks meetings whose session has ended, or whose upload failed, to see
 * whether the provider has published a recording for each. RunAsync pulls up to 1000 such meetings
 * from the TDb context and calls Update on each. It saves after every meeting and reports
 * percentage progress. Update reads the recording's metadata.xml from the provider, then either
 * marks the meeting Uploaded and fills in the class playback URL or, once DayPass days have
 * passed, marks it NotRecorded. Session events go through SessionLog, which writes at most one
 * entry per session and log type to ADb, and Updated then pushes the ten newest entries to SignalR
 * clients.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Velvidor.Bbb.Client.Models;
using Velvidor.Live.Hubs;
using Velvidor.Data;
using Velvidor.Extensions.Jobs;
using Velvidor.Extensions.Logging;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Models;
using Velvidor.Live.Bbb;

namespace Velvidor.Live.Manage.Workers;

public class RecordService : HubService<RecordService, Live.Hubs.LiveHub>
{
    public override string Name => "RecordService";
    public override string JobId => "velvidor.jobs.bbb.record";

    /// <summary>
    /// Context for meeting and class rows, built from the "TLive"-independent "TDb" connection
    /// string; every meeting change made in RunAsync is saved through it.
    /// </summary>
    private TDb? Db;
    /// <summary>
    /// Built from the "TLive" connection string and used here only to run its procedure sync at the
    /// start of RunAsync.
    /// </summary>
    private LiveDb? LiveDb;

    /// <summary>
    /// Number of days after the class start date during which a missing recording is treated as not
    /// yet ready; after that the meeting is marked NotRecorded.
    /// </summary>
    public int DayPass = 3;
    

    public RecordService(IConfiguration configuration, IMapper mapper, ILogger<RecordService> logger, IHubContext<Live.Hubs.LiveHub> hub) : base(configuration, mapper, logger, hub)
    {
        
        var dboptions1 = new DbContextOptionsBuilder<TDb>().UseSqlServer(Configuration.GetConnectionString("TDb"));
        Db = new TDb(dboptions1.Options);

        var dboptions2 = new DbContextOptionsBuilder<LiveDb>().UseSqlServer(Configuration.GetConnectionString("TLive"));
        LiveDb = new LiveDb(dboptions2.Options);
    }
    
    public override async Task RunAsync()
    {
        try
        {
            await Progress(0);

            await LiveDb!.GetProcedures().SyncAllAsync();

            // Only Ended and UploadError meetings are picked, so a meeting that Update leaves in
            // either state is picked again on the next run. Ordering by provider order and then
            // class start date decides which meetings fit under the 1000 cap.
            List<BbbMeeting> list = Db.BbbMeeting
                .Include(i => i.VClass)
                .Include(i => i.Provider)
                .Where(t => t.Status == BbbMeeting.State.Ended || t.Status == BbbMeeting.State.UploadError)
                .OrderBy(t => t.Provider.Order)
                .ThenBy(o=>o.VClass.StartDate)
                .Take(1000)
                .ToList();

            int i = 1;
            foreach (BbbMeeting m in list)
            {
                await Update(m);
                
                // Saving after each meeting keeps earlier meetings' changes even if a later save
                // throws, which ends the loop and goes to the catch below.
                await Db.SaveChangesAsync();

                // Integer percentage: with 3 meetings it reports 33, 66 and 100. The loop body
                // only runs when the list is non-empty, so Count is never zero here.
                var progress = i * 100 / list.Count;
                await Progress(progress);

                i++;
            }

            await Procedures.SyncAllAsync();

            await Updated();

            Logger.LogInformation(2002, $"{JobId}.executed:{{SessionCount}}", list.Count);

        }
        catch (Exception ex)
        {
            // Any failure ends the whole run; meetings not yet saved keep their status and are
            // retried next time.
            Logger.LogError(2004, ex, $"{JobId}.error:{{Error}}", ex.Message);
        }
    }
    
    /// <summary>
    /// Meeting changes are only tracked here and RunAsync saves them, while SessionLog saves its
    /// own context right away.
    /// </summary>
    public async Task Update(BbbMeeting m)
    {
        using (Logger.MeetingScope(m))
        {
            const string meetingInfo = "{0}/presentation/{1}/metadata.xml";
            // Provider Url X and MeetingId M give X/presentation/M/metadata.xml.
            var xmlpath = String.Format(meetingInfo, m.Provider.Url, m.MeetingId);

            try
            {
                var xmlinfo = System.Xml.Linq.XDocument.Load(xmlpath);
                var info = xmlinfo.Element("recording");
                // Times are read as Unix milliseconds. A missing recording, start_time or end_time
                // element throws and lands in the catch below, just like a failed download.
                DateTime start = UnixTSDate(Convert.ToInt64(info.Element("start_time").Value));
                DateTime end = UnixTSDate(Convert.ToInt64(info.Element("end_time").Value));

                if (m.EndDate == null)
                {
                    // Only set when the meeting has no end date yet, so an existing one is kept;
                    // the value is the recording end plus three hours and is also used as the date
                    // of the Session.Ended log.
                    m.EndDate = end.AddHours(3);
                    await SessionLog(m, "Session.Ended", "Tamamlandı", m.EndDate);
                }
                
                // The cast truncates: a span of 5,430,000 ms is 90.5 minutes and stores 90.
                int totalMinutes = (int)(end - start).TotalMinutes;

                m.DurationRecord = totalMinutes;
                m.Ready = true;
                m.Status = BbbMeeting.State.Uploaded;

                // The class URL and status are rewritten only when the URL is empty or the status
                // is not already Uploaded, so an uploaded class that has a URL is left alone.
                if (String.IsNullOrEmpty(m.VClass.Url) || m.VClass.Status != VClass.State.Uploaded)
                {
                    const string playurl = "{0}/playback/presentation/2.3/{1}?meetingId={1}";

                    m.VClass.Status = VClass.State.Uploaded;
                    m.VClass.Url = String.Format(playurl, m.Provider.Url, m.MeetingId);
                }
                
                Logger.LogInformation(50011, $"{JobId}.published:{{SessionId}}", m.MId);

                await SessionLog(m, "Record.Published", "Yayınlandı");
            }
            catch (Exception ex)
            {
                // Within DayPass days of the class start the status is left unchanged, so the next
                // run tries again. With DayPass 3, a class that started 4 days ago becomes
                // NotRecorded.
                if (m.VClass.StartDate.AddDays(DayPass) < DateTime.Now)
                {
                    m.Status = BbbMeeting.State.NotRecorded;

                    await SessionLog(m, "Record.NotRecorded", "Kayıt yapılmadı");
                    
                    Logger.LogWarning(50012, $"{JobId}.notrecorded:{{SessionId}}", m.MId);
                }
                else
                {
                    Logger.LogDebug(50013, $"{JobId}.notfound:{{SessionId}}", m.MId);
                }
            }
            
            await Task.CompletedTask;
        }
    }

    /// <summary>
    /// Pushes the ten newest session logs, newest first, to clients in the RecordService SignalR
    /// group as LogsLoad; RunAsync calls it after all meetings are processed.
    /// </summary>
    public override async Task Updated()
    {
        var db = ADb.SessionLog
            .OrderByDescending(o => o.LogDate)
            .Take(10);

        var list = Mapper.ProjectTo<SessionLogView>(db).ToList();

        await Hub.Clients.Group("RecordService").SendAsync("LogsLoad", list);
    }

    /// <summary>
    /// Writes at most one log per session and log type: if one already exists nothing changes, not
    /// even its date. Errors are logged and swallowed, so a log failure does not stop the meeting
    /// update.
    /// </summary>
    public async Task SessionLog(BbbMeeting m, string logtype, string logdesc, DateTime? date = null)
    {
        try
        {
            if (!date.HasValue)
                date = DateTime.Now;

            var log = ADb.SessionLog
                .FirstOrDefault(t => t.SessionId == m.MId && t.LogType == logtype);
            if (log == null) //aynı type log mvcut değilse ekle
            {
                log = new Live.Data.Entity.SessionLog
                {
                    CompanyId = m.CompanyId,
                    SessionId = m.MId,
                    LogDate = (DateTime)date,
                    LogType = logtype,
                    LogDesc = logdesc,
                };
                ADb.SessionLog.Add(log);

                await ADb.SaveChangesAsync();
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, $"{Name}.SessionLog.Error", m);
        }
    }

    /// <summary>
    /// Converts Unix milliseconds to the UTC clock time as a DateTime of Unspecified kind; values
    /// outside DateTimeOffset's range throw.
    /// </summary>
    public DateTime UnixTSDate(long unixtime)
    {
        var offset = DateTimeOffset.FromUnixTimeMilliseconds(unixtime);
        return offset.DateTime;
    }
}
