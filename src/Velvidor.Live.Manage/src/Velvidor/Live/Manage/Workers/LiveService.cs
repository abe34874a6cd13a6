/*
 * Polls each tracked conferencing server for its running meetings and stores live counts for each
 * server and each matching session. It appends one log row per server, then pushes company
 * statistics to hub clients. RunAsync drives the job: it runs the sync procedure, loads tracked
 * servers by Order, calls UpdateServer for each and reports progress, then runs the stats
 * procedure and Updated. UpdateServer and Updated share the base class's ADb context, and each
 * server's changes are saved before the next server is polled. Errors are logged with event id
 * 2004 and are not rethrown from RunAsync or Updated.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Velvidor.Live.Hubs;
using Microsoft.Extensions.Configuration;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.SignalR;
using Velvidor.Live.Data.Entity;
using Velvidor.Bbb;
using Microsoft.EntityFrameworkCore;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Data;
using Server = Velvidor.Live.Data.Entity.Server;
using SessionStats = Velvidor.Live.Data.Entity.SessionStats;

namespace Velvidor.Live.Manage.Workers
{
    public class LiveService : HubService<LiveService, LiveHub>
    {
        /// <summary>
        /// Also the SignalR group that Updated sends to, so only clients in a group with this exact
        /// name receive LiveLoad messages.
        /// </summary>
        public override string Name => "LiveService";
        /// <summary>
        /// Used as the prefix of every log message template this class writes.
        /// </summary>
        public override string JobId => "velvidor.jobs.bbb.live";

        public LiveService(IConfiguration configuration, IMapper mapper,
            ILogger<LiveService> logger, IHubContext<LiveHub> hub) : base(configuration, mapper, logger, hub)
        {
        }

        public override async Task RunAsync()
        {
            await Progress(0);
            try
            {
                // Called before the server list is read; StatsAllAsync below runs only after every
                // server in the loop has had its chance to save.
                await Procedures.SyncAllAsync();
                var servers = ADb.Server.Where(t => t.Tracking.Value).OrderBy(o => o.Order).ToList();
                int i = 1;
                int sessionsCount = 0;
                // Taken once, so every ServerLog row from this run carries the same CheckedDate,
                // while each ServerLive row gets its own DateTime.Now.
                var logDate = DateTime.Now;
                foreach (var server in servers)
                {
                    try
                    {
                        // The try wraps a single server, so a server that throws is logged and the
                        // loop goes on to the next one.
                        sessionsCount += await UpdateServer(logDate, server);
                        // Integer percent of servers done: with 4 servers the second success gives
                        // 2 * 100 / 4 = 50. i advances only after a successful update, so a server
                        // that throws does not raise the reported value.
                        int progress = i * 100 / servers.Count;
                        await Progress(progress);
                        i++;
                    }
                    catch (Exception ex1)
                    {
                        Logger.LogError(2004, ex1, $"{JobId}.error:{{Error}}", ex1.Message);
                    }
                }
                await Procedures.StatsAllAsync();
                await Updated();
                Logger.LogInformation(2002, $"{JobId}.executed:{{ServerCount}} server, {{SessionCount}} session", servers.Count, sessionsCount);
            }
            catch (Exception ex)
            {
                Logger.LogError(2004, ex, $"{JobId}.error:{{Error}}", ex.Message);
            }
        }

        /// <summary>
        /// Returns the server's SessionCount after saving. If the meeting list call fails or has no
        /// data, the counts keep their earlier values (defaults on a newly added row) and only the
        /// Checked fields change, so the log row and return value repeat the last known counts.
        /// </summary>
        public async Task<int> UpdateServer(DateTime logDate, Server server)
        {
            var live = ADb.ServerLive.FirstOrDefault(t => t.ServerId == server.ServerId);
            // The first poll of a server creates its ServerLive row; later polls update that same
            // row.
            if (live == null)
            {
                live = new ServerLive { CompanyId = server.CompanyId, ServerId = server.ServerId };
                ADb.ServerLive.Add(live);
            }
            var bbb = new BbbClient(server.Url, server.Secret);
            var res = await bbb.MeetingList();
            if (res.Success && res.Data != null)
            {
                foreach (var m in res.Data)
                {
                    // Sessions are matched by ImportKey against the meeting id. A meeting with no
                    // matching session gets no per-session write but still counts in the server
                    // totals below.
                    var s = ADb.Session.Include(i => i.SessionStats).FirstOrDefault(t => t.ImportKey == m.MeetingId);
                    if (s != null)
                    {
                        // Status 3 marks a session seen running on a server; Updated counts and
                        // sums only sessions with this status.
                        s.Status = 3;
                        if (s.SessionStats == null)
                        {
                            // Created on the first poll that finds the session: SDateStart records
                            // that poll's time, the durations start at zero and SDateEnd stays
                            // null.
                            s.SessionStats = new SessionStats();
                            s.SessionStats.CompanyId = s.CompanyId;
                            s.SessionStats.CamDuration = 0;
                            s.SessionStats.Duration = 0;
                            s.SessionStats.DurationRecord = 0;
                            s.SessionStats.ScreenDuration = 0;
                            s.SessionStats.SDateEnd = null;
                            s.SessionStats.SDateStart = DateTime.Now;
                            s.SessionStats.StatsCheck = 0;
                            s.SessionStats.ModeratorsAtt = 0;
                            s.SessionStats.ViewerAtt = 0;
                        }
                        // Each poll overwrites these with the meeting's current figures; nothing
                        // is accumulated across polls.
                        s.SessionStats.ViewerCount = m.ParticipantCount;
                        s.SessionStats.ListenerCount = m.ListenerCount;
                        s.SessionStats.CamCount = m.VideoCount;
                        s.SessionStats.VoiceCount = m.VoiceCount;
                        s.SessionStats.ScreenCount = m.ScreenCount;
                        s.SessionStats.PresentationCount = m.PresentationCount;
                        s.SessionStats.MessageCount = m.MessageCount;
                        s.SessionStats.PollCount = m.PollCount;
                        s.SessionStats.ModeratorsCount = m.ModeratorsCount;
                    }
                }
                // Totals are sums over every returned meeting, e.g. meetings with 5 and 3
                // participants give ViewerCount 8.
                live.SessionCount = res.Data.Count;
                live.ModeratorsCount = res.Data.Sum(t => t.ModeratorsCount);
                live.ViewerCount = res.Data.Sum(t => t.ParticipantCount);
                live.ListenerCount = res.Data.Sum(t => t.ListenerCount);
                live.CamCount = res.Data.Sum(t => t.VideoCount);
                live.ScreenCount = res.Data.Sum(t => t.ScreenCount);
                live.VoiceCount = res.Data.Sum(t => t.VoiceCount);
                live.PresentationCount = res.Data.Sum(t => t.PresentationCount);
                live.MessageCount = res.Data.Sum(t => t.MessageCount);
                live.PollCount = res.Data.Sum(t => t.PollCount);
            }
            // Set whether or not the call succeeded, so a failed poll is recorded with its message
            // while the counts stay as they were.
            live.Checked = res.Success;
            live.CheckedDate = DateTime.Now;
            live.CheckedMessage = res.Message;
            // Saved before the log row is built, which copies the saved counts.
            await ADb.SaveChangesAsync();
            var log = new ServerLog
            {
                CamCount = live.CamCount,
                Checked = live.Checked,
                CheckedDate = logDate,
                CheckedMessage = live.CheckedMessage,
                CompanyId = live.CompanyId,
                ListenerCount = live.ListenerCount,
                MediaCount = live.MediaCount,
                MessageCount = live.MessageCount,
                ModeratorsCount = live.ModeratorsCount,
                PollCount = live.PollCount,
                PresentationCount = live.PresentationCount,
                ScreenCount = live.ScreenCount,
                ServerId = live.ServerId,
                SessionCount = live.SessionCount,
                ViewerCount = live.ViewerCount,
                VoiceCount = live.VoiceCount
            };
            ADb.ServerLog.Add(log);
            await ADb.SaveChangesAsync();
            return live.SessionCount;
        }

        public override async Task Updated()
        {
            try
            {
                // One StatsModel per company, built in a single query. Records are undeleted
                // sessions with Status above 1; live figures count and sum only undeleted sessions
                // with Status 3.
                var s1 = ADb.Company.Select(c => new StatsModel()
                {
                    ServerCount = c.Server.Count(s => s.Enable.Value),
                    RoomCount = c.Room.Count(r => !r.Deleted && r.Enable.Value),
                    MeetingCount = c.Meeting.Count(t => !t.Deleted),
                    RecordCount = c.Session.Count(t => !t.Deleted && t.Status > 1),
                    SessionCount = c.Session.Count(t => !t.Deleted && t.Status == 3),
                    ModeratorsCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ModeratorsCount),
                    ListenerCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ListenerCount),
                    ViewerCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ViewerCount),
                    CamCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.CamCount),
                    ScreenCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ScreenCount),
                    VoiceCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.VoiceCount),
                    PresentationCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.PresentationCount),
                    PollCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.PollCount),
                    MessageCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.MessageCount),
                    MediaCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.MediaCount)
                });
                // Only the first row the query returns is sent; with no companies the model is
                // null.
                var model = s1.FirstOrDefault();
                await Hub.Clients.Group(Name).SendAsync("LiveLoad", model);
            }
            catch (Exception ex)
            {
                Logger.LogError(2004, ex, $"{JobId}.error:{{Error}}", ex.Message);
            }
        }

    }
}
