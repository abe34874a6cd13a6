/*
 * Archives BbbMeeting rows whose recordings are published. Each run does nothing unless the
 * StoreAuto company setting is "True". Otherwise it loads untransferred meetings with Status 8 and
 * reads each recording's metadata.xml from the store. It then marks the meeting transferred with
 * Status 9 and a player link, saves it and reports progress over the hub. The URL templates come
 * once from a separate TDb context. After a non-empty batch, it runs the stored-procedure sync and
 * then pushes the log list to the service's group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Velvidor.Data;
using Velvidor.Live.Hubs;

namespace Velvidor.Live.Manage.Workers;

public class ArchiveService : HubService<ArchiveService, LiveHub>
{
    public readonly TDb Db;
    public readonly ServiceHelper Helper;
    public override string Name => nameof(ArchiveService);

    public override string JobId => "velvidor.jobs.bbb.archive";

    public string? PlayerUrl { get; set; }
    public string? StoreUrl { get; set; }
    public bool StoreAuto { get; set; }
    public int DayPass = 3;

    public ArchiveService(IConfiguration configuration, IMapper mapper, ILogger<ArchiveService> logger, IHubContext<LiveHub> hub)
        : base(configuration, mapper, logger, hub)
    {
        var op = new DbContextOptionsBuilder<TDb>();
        op.UseSqlServer(Configuration.GetConnectionString("TDb"));
        Db = new TDb(op.Options);
        Helper = new ServiceHelper(configuration, mapper, logger);
        PlayerUrl = Db.CompanySetting.FirstOrDefault(t =>  t.GroupKey == "Bbb" && t.SettingKey == "PlayerUrl").SettingValue;
        StoreUrl = Db.CompanySetting.FirstOrDefault(t => t.GroupKey == "Bbb" && t.SettingKey == "StoreUrl").SettingValue; 
        // This is an exact, case-sensitive match, so only "True" enables archiving. It is read
        // only when the service is constructed.
        StoreAuto = Db.CompanySetting.FirstOrDefault(t => t.GroupKey == "Bbb" && t.SettingKey == "StoreAuto").SettingValue == "True";
    }

    public override async Task RunAsync()
    {
        if (StoreAuto){
            await this.Progress(0);
            try{
                List<BbbMeeting> meetings = Db.BbbMeeting
                .Include(i => i.VClass).Include(i => i.Provider)
                .Where(t => t.Transfer == false && t.Status == 8)
                .OrderBy(o => o.VClass.StartDate)
                .ThenBy(o => o.Provider.Order)
                .ToList();
                if (meetings.Count > 0)
                {
                    Logger.LogInformation(BbbEvents.Archives,JobId + ".archives:{SessionCount}", meetings.Count);
                    int i = 1;
                    foreach (var m in meetings)
                    {
                        await Update(m);
                        // Saving after each meeting keeps earlier meetings archived if a later
                        // save throws and ends the loop.
                        await Db.SaveChangesAsync();
                        // The percentage uses integer division: with 4 meetings it reports 25, 50,
                        // 75 and 100.
                        int p = (i * 100 / meetings.Count);
                        await this.Progress(p);
                        i++;
                        // By this point, i has moved past the current meeting, so logs are pushed
                        // after the 19th, 29th and 39th meetings, and so on. Smaller batches get
                        // only the push after the loop.
                        if(i > 10){
                            if(i % 10 == 0){
                                await this.Updated();
                            }
                        }
                    }
                    await Procedures.SyncAllAsync();
                }
                await this.Updated();
            }catch (Exception ex){
                Logger.LogError(2004, ex, JobId + ".error:{Error}", ex.Message);
            }
        }else{
            Logger.LogDebug(2000, JobId + ".nonstore");
        }
    }

    public async Task Update(BbbMeeting m)
    {
        var url = m.Provider.Url.Trim().Replace("https://","");
        var transferUrl = String.Format(PlayerUrl, url, m.MeetingId);
        var storeUrl = String.Format(StoreUrl, url, m.MeetingId) + "/metadata.xml";
        using(Logger.MeetingScope(m, new Dictionary<string, object> { { "TransferUrl", transferUrl }, { "StoreUrl", storeUrl } }))
        {
            try
            {
                // A failure before Transfer is set, such as metadata not yet present or a missing
                // element, is caught below and leaves Transfer false. The next run then retries
                // the meeting.
                var xm = System.Xml.Linq.XDocument.Load(storeUrl);
                if(m.DurationRecord == 0){
                        var rec = xm.Element("recording");
                        var dts = Helper.UnixTSDate(Convert.ToInt64(rec.Element("start_time").Value));
                        var dtf = Helper.UnixTSDate(Convert.ToInt64(rec.Element("end_time").Value));
                        var dtFark = (dtf - dts);
                        // The duration is truncated to whole minutes: 59.9 minutes stores 59.
                        var duration = (int)dtFark.TotalMinutes;
                        m.DurationRecord = duration;
                        if(m.EndDate == null){
                            // The end date is the recording end plus three hours, and it is set
                            // only when the meeting has none.
                            m.EndDate = dtf.AddHours(3);
                            await Helper.SessionLog(m, "Session.Ended", "Tamamlandı", m.EndDate);
                        }
                }
                m.Ready = true;
                m.Transfer = true;
                m.Status = 9;
                m.TransferUrl = transferUrl;
                if(m.VClass.ImportGuid == m.VClassKey){
                    m.VClass.Status = 3;
                    m.VClass.Url = m.TransferUrl;
                }
                Logger.LogInformation(BbbEvents.Archived,JobId + ".archived:{SessionId}", m.MId);
                await Helper.SessionLog(m, "Session.Transfered", "Arşivlendi");
            }
            catch (Exception)
            {
                Logger.LogDebug(BbbEvents.ArchivedNotFound,JobId + ".notfound:{StoreUrl}", storeUrl);
            }
            await Task.CompletedTask;
        }
    }

    public override async Task Updated()
    {
        await Hub.Clients.Group(Name).SendAsync("LogsLoad", Helper.Logs());
    }
}
