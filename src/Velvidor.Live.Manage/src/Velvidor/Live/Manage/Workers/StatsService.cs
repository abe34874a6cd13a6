/*
 * Finds ended sessions in active terms whose stats are unchecked, newest meeting first and at most
 * BatchCount per run, then fills each one from recording files on a store server. For each
 * session, RunAsync builds metadata and events URLs from StoreUrl. MetaUpdate reads the recording
 * times and StatsUpdate copies event counts and writes the parsed events as JSON. Each session is
 * marked and saved on its own, and progress is reported as it goes. Hub clients are told when the
 * batch ends. The Bbb settings are read once, in the constructor.
 */
using AutoMapper;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Velvidor.Bbb.Events;
using Velvidor.Bbb.Models.ApiClient;
using Velvidor.Bbb.Services;
using Velvidor.Data;
using Velvidor.Live.Hubs;
using System.Xml.Linq;

namespace Velvidor.Live.Manage.Workers
{
    public class StatsService : HubService<StatsService, LiveHub>
    {
        /// <summary>
        /// Created in the constructor and kept for the service's lifetime; every query and save in
        /// the job uses this one context.
        /// </summary>
        private TDb TDb;
        public readonly AppConfiguration App;
        public string PlayerUrl { get; set; }
        public string StoreUrl { get; set; }
        public bool StoreAuto { get; set; }
        public override string Name => "StatsService";
        public override string JobId => "velvidor.jobs.bbb.stats";
        public int BatchCount = 200;
        public StatsService(
            IConfiguration configuration,
            AppConfiguration app,
            IMapper mapper,
            ILogger<StatsService> logger,
            IHubContext<LiveHub> hub
         )
            : base(configuration, mapper, logger, hub)
        {
            App = app;
            var tdbOp = new DbContextOptionsBuilder<TDb>();
            tdbOp.UseSqlServer(Configuration.GetConnectionString("TDb"));
            TDb = new TDb(tdbOp.Options);
            // Each Bbb setting row must exist, because SettingValue is read straight from the
            // FirstOrDefault result.
            PlayerUrl = TDb.CompanySetting.FirstOrDefault(t => t.GroupKey == "Bbb" && t.SettingKey == "PlayerUrl").SettingValue;
            StoreUrl = TDb.CompanySetting.FirstOrDefault(t => t.GroupKey == "Bbb" && t.SettingKey == "StoreUrl").SettingValue;
            var storeAuto = TDb.CompanySetting.FirstOrDefault(t => t.GroupKey == "Bbb" && t.SettingKey == "StoreAuto").SettingValue;
            // Only the exact string "True" turns this on; "true" or a missing value leaves it
            // false.
            StoreAuto = false;
            if (storeAuto == "True")
                StoreAuto = true;
        
        }
        public override async Task RunAsync()
        {
            await this.Progress(0);

            try
            {
                Company current = null;

                var mList = TDb.SessionStats.Include(i => i.Session).Include(i => i.Session.VClass).Include(i => i.Session.Provider)
                    .Where(t => t.Session.Status == BbbMeetingStatus.Ended && t.StatsCheck == 0 && t.Session.VClass.Term.IsActive)
                    .OrderByDescending(o => o.Meeting.StartDate).Take(BatchCount).ToList();
                int curr = 1;
                foreach (var m in mList)
                {
                    // The company is cached and re-queried only when the CompanyId differs from
                    // the previous session's, so the cache saves queries only for runs of sessions
                    // from the same company.
                    if (current == null || current.CompanyId != m.Session.CompanyId)
                        current = TDb.Company.FirstOrDefault(f => f.CompanyId == m.Session.CompanyId);
                    // The host without its scheme fills StoreUrl's {0} placeholder and MeetingId
                    // fills {1}; the same host also becomes a folder name in StatsUpdate.
                    var providerUrl = m.Session.Provider.Url.Replace("https://", "");
                    string metaUrl = string.Format(StoreUrl, providerUrl, m.Session.MeetingId) + "/metadata.xml";
                    string eventsUrl = string.Format(StoreUrl, providerUrl, m.Session.MeetingId) + "/velvidor/events.xml";

                    using var loggerScope = Logger.SessionScope(m.Session, new()
                    {
                        {"MetaUrl", metaUrl},
                        {"EventsUrl", eventsUrl}
                    });
                    try
                    {
                        // Metadata is fetched only when the end date is missing or the recorded
                        // duration is zero.
                        if (!m.SDateEnd.HasValue || m.DurationRecord == 0)
                            await MetaUpdate(metaUrl, m);

                        if (m.StatsCheck == 0)
                            await StatsUpdate(current.CompanyKey, providerUrl, eventsUrl, m);
                        // Both 1 and the 2 set below drop the session out of the StatsCheck == 0
                        // query, so a failed session is not picked up again by later runs.
                        m.StatsCheck = 1;
                        Logger.LogInformation(50020, $"{JobId}.updated:{{SessionId}}", m.SessionId);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(50029, ex, $"{JobId}.error:{{SessionId}} --> {{Error}}", m.SessionId, ex.Message);
                        m.StatsCheck = 2;
                    }

                    // Saving after each session keeps earlier sessions' results if a later save
                    // fails.
                    await TDb.SaveChangesAsync();
                    // Integer division, so the 3rd of 7 sessions gives 300 / 7 = 42; an empty list
                    // never enters the loop.
                    var percent = (curr * 100) / mList.Count;
                    await this.Progress(percent);
                    curr++;
                }
                await this.Updated();
                Logger.LogInformation(2002, $"{JobId}.executed:{{SessionCount}}", mList.Count);
            }
            catch (Exception ex)
            {
                // Catches failures of the query or a save; in that case the completion message is
                // not sent.
                Logger.LogError(2004, ex, $"{JobId}.error:{{Error}}", ex.Message);
            }
        }

        public async Task MetaUpdate(string metaUrl, SessionStats m)
        {
            XDocument doc = XDocument.Load(metaUrl);
            var recordings = doc.Element("recording");
            // The XML times are milliseconds since the epoch; a missing element makes Value throw,
            // which marks the session as 2.
            var start = UnixTSDate(Convert.ToInt64(recordings.Element("start_time").Value));
            var end = UnixTSDate(Convert.ToInt64(recordings.Element("end_time").Value));
            // Stored dates are shifted three hours past UTC, but the duration below uses the
            // unshifted times.
            if (m.SDateStart != start.AddHours(3))
                m.SDateStart = start.AddHours(3);
            if (m.SDateEnd != end.AddHours(3))
                m.SDateEnd = end.AddHours(3);
            // Truncates to whole minutes, so 90.7 minutes is stored as 90.
            var tmin = (int)(end - start).TotalMinutes;
            if (m.DurationRecord != tmin)
                m.DurationRecord = tmin;
            // Blocks the calling thread for 200 ms; the method has no awaited work and completes
            // synchronously.
            Thread.Sleep(200);
            await Task.CompletedTask;
        }

        public async Task StatsUpdate(string CompanyKey, string server, string eventsUrl, SessionStats m)
        {
            var events = new EventsData();
            events.Load(eventsUrl);
            var stat = events.Stats;

            m.Moderators = String.Join(",", events.Moderators);
            m.ModeratorsAtt = stat.ModeratorsAtt;
            m.ModeratorsCount = stat.ModeratorsCount;

            m.ViewerAtt = stat.ViewersAtt;
            m.ViewerCount = stat.ViewersCount;

            m.CamCount = stat.CamCount;
            // Max would throw on an empty list, so CamDuration keeps its earlier value when there
            // are no cams; Sum over no screens gives 0.
            if (events.Cams.Count > 0)
                m.CamDuration = events.Cams.Max(c => c.Duration);

            m.ScreenCount = stat.ScreenCount;
            m.ScreenDuration = events.Screens.Sum(s => s.Duration);

            m.VoiceCount = stat.VoiceCount;
            m.VoiceAtt = stat.VoiceCount;

            m.PollCount = stat.PollCount;

            m.MessageCount = stat.MessageCount;

            m.PresentationCount = stat.PresentationCount;


            var dataPath = $"{App.FilesPath}/Uploads/{CompanyKey}/LiveStorage/{server}/published/presentation/{m.Session.MeetingId}/velvidor/";
            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }
            // Overwrites any earlier sessiondata.json for this meeting with the whole serialized
            // events object.
            File.WriteAllText(dataPath + "sessiondata.json", JsonSerializer.Serialize(events));
            await Task.CompletedTask;
        }

        public override async Task Updated()
        {
            // Only clients in the group named after this service ("StatsService") get the message.
            await Hub.Clients.Group(Name).SendAsync("StatsFinished");
        }

        public DateTime UnixTSDate(long unixtime)
        {
            // DateTime of the offset carries the UTC time with an Unspecified Kind.
            return DateTimeOffset.FromUnixTimeMilliseconds(unixtime).DateTime;
        }
    }
}
