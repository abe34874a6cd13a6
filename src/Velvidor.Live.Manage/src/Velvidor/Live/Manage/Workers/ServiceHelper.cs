/*
 * Shared helper holding a LiveDb context built from the "TLive" connection string, a procedures
 * wrapper over that same context, the mapper and a logger. SessionLog records a session event once
 * per session and log type, Logs returns the ten newest entries mapped to SessionLogView, and
 * UnixTSDate turns Unix milliseconds into a DateTime.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.EntityFrameworkCore;
using Velvidor.Bbb.Client;
using Velvidor.Bbb.Client.Models;
using Velvidor.Data;
using Velvidor.Extensions.Logging;
using Velvidor.Live.Bbb.Extensions;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Models;

namespace Velvidor.Live.Manage.Workers;

public class ServiceHelper
{
    public readonly IConfiguration Configuration;
    public readonly LiveDb Db;
    public readonly LiveDbProcedures Procedures;
    public readonly IMapper Mapper;
    protected readonly ILogger Logger;

    public ServiceHelper(IConfiguration configuration, IMapper mapper, ILogger logger)
    {
        Configuration = configuration;
        Mapper = mapper;
        Logger = logger;
        
        var dboptions2 = new DbContextOptionsBuilder<LiveDb>().UseSqlServer(Configuration.GetConnectionString("TLive"));
        Db = new LiveDb(dboptions2.Options);

        // The procedures wrap Db itself, so they share one context with SessionLog and Logs.
        Procedures = new LiveDbProcedures(Db);
    }

    /// <summary>
    /// Follows the same once-per-session-and-type rule as the worker's SessionLog, but has no
    /// try/catch, so query and save errors reach the caller. An existing entry is left untouched.
    /// </summary>
    public async Task SessionLog(BbbMeeting m, string logtype, string logdesc, DateTime? date = null)
    {
        if (!date.HasValue)
            date = DateTime.Now;

        var log = Db.SessionLog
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
            Db.SessionLog.Add(log);
            
            await Db.SaveChangesAsync();
        }
    }

    public List<SessionLogView> Logs()
    {
        IQueryable<SessionLog> query = Db.SessionLog
                .OrderByDescending(o=>o.LogDate)
                .Take(10);

        // ProjectTo builds the projection into the query, so only the ten newest rows are fetched
        // and mapped.
        return Mapper.ProjectTo<SessionLogView>(query).ToList();
    }
    

    /// <summary>
    /// Returns the UTC clock time as a DateTime of Unspecified kind; for example, 60000 gives one
    /// minute past the Unix epoch.
    /// </summary>
    public DateTime UnixTSDate(long unixtime)
    {
        var offset = DateTimeOffset.FromUnixTimeMilliseconds(unixtime);
        return offset.DateTime;
    }
}
