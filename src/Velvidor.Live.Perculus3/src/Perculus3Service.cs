/*
 * Implements IPerculus3Service by building a Perculus3Client for each call. Each client gets
 * provider settings read from the VClassProvider table and cached under "Perculus3_" plus the
 * provider id. Every remote method gets its client through Client, which goes through SettingsGet,
 * so ResetProvider is needed after provider data changes before the new settings apply. Most
 * wrappers block on the client's task, turn exceptions into a failed APResult and pass the outcome
 * to IfLog. CheckTime runs only locally and checks the current time against a window widened by
 * configured margins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Velvidor.Caching;
using Velvidor.Data;
using Velvidor.Live.Models;
using Velvidor.Models;
using Velvidor.Perculus3;

namespace Velvidor.Live.Perculus3;

public class Perculus3Service : IPerculus3Service
{
    private TDb Db;
    ICacheService Cache;
    private ILogger Logger;
    VClassOptions Options;

    public Perculus3Service(ICacheService cache, ILogger<Perculus3Service> logger, TDb db, ITenancyOptions<VClassOptions> options)
    {
        Cache = cache;
        Logger = logger;
        Db = db;
        Options = options.Value;
    }


    /// <summary>
    /// Logs only failed results. An attached exception goes to LogError with the event name as the
    /// message. Otherwise the prefixed event name is logged at information level, with the result
    /// message passed as a template argument.
    /// </summary>
    public void IfLog(string eventName, APResult result)
    {
        if (!result.Success)
        {
            if (result.Error != null)
            {
                Logger.LogError(result.Error, eventName);
            }
            else
            {
                Logger.LogInformation("Perculus3Service." + eventName, result.Message);
            }
        }

    }

    public bool ResetProvider(string id)
    {

        // The key must match the one built in SettingsGet, or the cached settings would survive
        // the reset.
        string keyp = "Perculus3_" + id.ToString();

        if (Cache.Exists(keyp)) Cache.Remove(keyp);

        Logger.LogInformation("VClass.ResetProvider:" + id);

        return true;
    }

    /// <summary>
    /// Verilen tarihi kontrol eder.
    /// Eğer Oturum verilen başlangıç tarihinden önceki süreden de önce ise
    /// Eğer Oturum başladı ise
    /// Eğer Oturum süre sonunda ise ek süre sonrası bitiş olarak kabul edilir.
    /// Eğer Oturum daha önceden geçmiş ise
    /// </summary>
    public VCStarted CheckTime(int? id, DateTime startDate, int duration)
    {
        int befStart = Options.BeforeStartTime;
        int aftEnd = Options.AfterEndTime;
        // The window runs from BeforeStartTime minutes before the start to duration plus
        // AfterEndTime minutes after it. For example, a 10:00 start, 60 minutes and margins of 15
        // and 10 give 09:45 to 11:10.
        DateTime bas = startDate.AddMinutes(befStart * -1);
        DateTime bit = startDate.AddMinutes(duration + aftEnd);
        // Uses local time, so startDate must be local time for the comparison to hold.
        DateTime now = DateTime.Now;
        if (now < bas)
        {
            return VCStarted.Before;
        }
        else if (bas <= now && now <= bit)
        {
            return VCStarted.Now;
        }
        else
        {
            return VCStarted.Past;
        }
    }

    public APResult<SessionResponse> SessionCreate(VClass vc)
    {
        var create = new SessionCreate
        {
            name = vc.Name,
            description = vc.Name,
            duration = vc.Duration.ToString(),
            lang = "tr",
            start_date = vc.StartDate.ToString("s"),
            status = "1"
        };

        var ret = Client(vc.ProviderId.ToString()).SessionCreate(create);

        IfLog("SessionCreate",ret);

        return ret;
    }

    public APResult<SessionResponse> SessionGet(VClass vc)
    {
        // The session is looked up by the class's import GUID in upper case, and the result is not
        // logged.
        var get = Client(vc.ProviderId.ToString()).SessionGet(vc.ImportGuid.ToString().ToUpper());

        return get;
    }

    public APResult SessionDelete(string clientid, string id)
    {
        if (Client(clientid) != null) { 
        return Client(clientid).SessionDelete(id);
        }

        return ClientNotFound();
    }

    public APResult<SessionStatView> SessionStats(string clientid, string id)
    {
        // Starts as a failed result with the message "none", so a thrown exception still leaves a
        // failed result to record the error on.
        APResult<SessionStatView> ret = new APResult<SessionStatView>(false,"none");

        try
        {
            // Blocks on the client's asynchronous call until it completes.
            ret = Client(clientid).SessionStats(id.ToString()).Result;
        }
        catch (Exception ex)
        {
            ret?.OnError(ex);
        }

        IfLog("SessionStats", ret);

        return ret;
    }

    public APResult<SessionStatView> SessionStatsAttendees(string clientid, string id)
    {
        APResult<SessionStatView> ret = new APResult<SessionStatView>(false, "none");

        try
        {
            ret = Client(clientid).SessionStatsAttendees(id.ToString()).Result;
        }
        catch (Exception ex)
        {
            ret?.OnError(ex);
        }

        // Logged under the same event name as SessionStats.
        IfLog("SessionStats", ret);

        return ret;
    }

    public APResult<SessionStatView> SessionStatsAttendee(string clientid, string id, string mail)
    {
        APResult<SessionStatView> ret = new APResult<SessionStatView>(false, "none");

        try
        {
            ret = Client(clientid).SessionStatsAttendee(id.ToString(),mail).Result;
        }
        catch (Exception ex)
        {
            ret?.OnError(ex);
        }

        IfLog("SessionStats", ret);

        return ret;
    }

    public APResult<string> Upload(FileUpload file)
    {
        // The upload's own ClientId, read through IClient, picks the provider. The task is waited
        // on synchronously and the outcome is not passed to IfLog.
        var upload = Client(((IClient)file).ClientId).Upload(file);

        return upload.Result;
    }

    public APResult<AttendeeResponse> AttendeeUser(string id, Guid sessionid, string role, string name, string surname, string email)
    {
        APResult<AttendeeResponse> ret = new APResult<AttendeeResponse>(false, "none");

        try
        {
            var usr = new AttendeeCreate()
            {
                sessionId = sessionid.ToString(),
                name = name,
                surname = surname,
                email = email,
                role = Role(role)

            };
            ret = Client(id).AttendeeCreate(usr).Result;

        }
        catch (Exception ex)
        {
            ret?.OnError(ex);
        }

        IfLog("AttendeeUser", ret);

        return ret;

    }

    public APResult<AttendeeResponse> AttendeeCreate(AttendeeCreate att)
    {
        if (Client(((IClient)att).ClientId) != null)
        {
            var ret = Client(((IClient)att).ClientId).AttendeeCreate(att).Result;
            IfLog("AttendeeCreate", ret);
            return ret;
        }

        return ClientNotFound<AttendeeResponse>();
    }

    public string Url(string id)
    {
        var ret = ((Perculus3ClientBase)Client(id)).Url;
        return ret;
    }

    public string Url(string id, string code)
    {
        // The link is the provider base URL, then "/app/?c=", then the code in upper case; for
        // example, code "ab12" ends in "/app/?c=AB12".
        var ret = ((Perculus3ClientBase)Client(id)).Url + "/app/?c=" + code.ToUpper();
        return ret;
    }

    /// <summary>
    /// Matching is case-sensitive: "Admin" gives "a", "Teacher" gives "e", and any other value,
    /// null included, gives "u".
    /// </summary>
    public string Role(string role)
    {
        switch (role)
        {
            case "Admin":
                return "a";
            case "Teacher":
                return "e";
            default:
                return "u";

        }
    }

    public Perculus3Settings SettingsGet(string id)
    {
        // The lambda supplies the settings to TryGet for the "Perculus3_" key and returns null
        // when no provider row matches id.
        return Cache.TryGet("Perculus3_" + id.ToString(), () =>
        {
            // Ids are compared as strings against the ToString form of each ProviderId.
            var data = Db.VClassProvider.FirstOrDefault(t => t.ProviderId.ToString() == id);
            if (data != null)
            {
                Perculus3Settings model = new Perculus3Settings()
                {
                    AccountId = data.Data,
                    Url = data.ApiUrl,
                    UserName = data.ApiUName,
                    Password = data.ApiPass,
                    ClientId = "api",
                    Version = data.Version
                };

                return model;
            }

            return null;
        });
    }

    /// <summary>
    /// A new client is built on every call, shares this service's logger and takes its settings
    /// from SettingsGet.
    /// </summary>
    public Perculus3Client Client(string id)
    {
        Perculus3Settings settings = SettingsGet(id);

        Perculus3Client client = new Perculus3Client(settings, Logger);

        return client;
    }


    public APResult ClientNotFound()
    {
        return new APResult(false, "Sağlayıcı bulunamadı !");
    }

    public APResult<T> ClientNotFound<T>()
    {
        return new APResult<T>(false, "Sağlayıcı bulunamadı !");
    }


}
