// Stand-in for BigBlueButton's HTTP API (/bigbluebutton/api/*) (see README), replying BBB's XML as BBB 3 does: "end"
// needs no password, "running" means the meeting has users, and ending a recorded meeting that had users leaves a
// published recording.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Velvidor.Stubs.Bbb;

public static class BbbStub
{
    /// <summary>Builds the stand-in for url and secret; the caller runs it (await app.StartAsync()).</summary>
    public static WebApplication Build(string url, string secret) => Build(["--urls", url, "--Secret", secret]);

    /// <summary>Builds the stand-in from command-line style settings: --urls, --Secret and --Files (or the same configuration keys).</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        var server = new BbbServer(app.Configuration["Secret"] ?? throw new InvalidOperationException("Secret is not set (--Secret xyz)."));
        app.MapGet("/bigbluebutton/api/{**call}", (HttpContext ctx, string call) => server.Handle(ctx, call ?? ""));
        // Where a join with redirect sends the browser (the HTML5 client on a real server).
        app.MapGet("/html5client/{**rest}", () => Results.Content("<html><body>BigBlueButton stand-in: joined.</body></html>", "text/html"));
        // The server's published recordings as its web server hands them out: --Files is the BBB folder tree
        // (/var/bigbluebutton), its published/presentation folder is served at /presentation (metadata.xml, velvidor/events.xml).
        if (app.Configuration["Files"] is { Length: > 0 } files)
            app.UseStaticFiles(new StaticFileOptions { RequestPath = "/presentation", ServeUnknownFileTypes = true,
                FileProvider = new Microsoft.Extensions.FileProviders.PhysicalFileProvider(Directory.CreateDirectory(Path.Combine(files, "published", "presentation")).FullName) });
        return app;
    }
}

/// <summary>The API calls and the in-memory state of one stand-in server.</summary>
internal sealed class BbbServer(string secret)
{
    sealed class Meeting
    {
        public string Id, Name, InternalId, AttendeePW, ModeratorPW, VoiceBridge, DialNumber, CreateDate;
        public long CreateTime;
        public int Duration, MaxUsers;
        public bool Record;
        public Dictionary<string, string> Meta = [];
        public List<(string UserId, string FullName, string Role)> Attendees = [];
        public HashSet<string> Joined = [];
    }
    sealed class Recording
    {
        public string Id, MeetingId, Name, Url;
        public long Start, End;
        public int Participants;
        public bool Published = true;
        public Dictionary<string, string> Meta;
    }
    sealed record Hook(int Id, string MeetingId, string CallbackUrl, bool Raw);
    sealed record Req(IQueryCollection Query, string Host)
    {
        public string this[string key] => Query[key].ToString() is { Length: > 0 } v ? v : null;
    }

    readonly object gate = new();
    readonly Dictionary<string, Meeting> meetings = [];
    readonly List<Recording> recordings = [];
    /// <summary>
    /// Hooks are only stored and listed; no event is ever posted to a callback URL, unlike
    /// BigBlueButton's webhooks.
    /// </summary>
    readonly List<Hook> hooks = [];
    int lastHookId;

    public IResult Handle(HttpContext ctx, string call)
    {
        // The index call needs no checksum and tells the API version.
        if (call.Length == 0) return Ok(E("version", "2.0"), E("apiVersion", "2.0"), E("bbbVersion", "3.0"));
        var r = new Req(ctx.Request.Query, $"{ctx.Request.Scheme}://{ctx.Request.Host}");
        if (!ChecksumOk(call, ctx.Request.QueryString.Value, r["checksum"]))
            return Fail("checksumError", "You did not pass the checksum security check");
        lock (gate)
            return call switch
            {
                "create" => Create(r),
                "join" => Join(r),
                "end" => End(r),
                "isMeetingRunning" => Need(r, "meetingID") ?? Ok(E("running", meetings.TryGetValue(r["meetingID"], out var m) && m.Attendees.Count > 0)),
                "getMeetingInfo" => Need(r, "meetingID") ?? (meetings.TryGetValue(r["meetingID"], out var i)
                    ? Ok(MeetingXml(i)) : Fail("notFound", "A meeting with that ID does not exist")),
                "getMeetings" => meetings.Count == 0
                    ? Ok(new XElement("meetings"), E("messageKey", "noMeetings"), E("message", "no meetings were found on this server"))
                    : Ok(new XElement("meetings", meetings.Values.Select(x => new XElement("meeting", MeetingXml(x))))),
                "getRecordings" => GetRecordings(r),
                "publishRecordings" => Need(r, "recordID") ?? Need(r, "publish") ?? Change(r, x => x.Published = r["publish"] == "true", E("published", r["publish"] == "true")),
                "deleteRecordings" => Need(r, "recordID") ?? Change(r, x => recordings.Remove(x), E("deleted", true)),
                "hooks/create" => HookCreate(r),
                "hooks/destroy" => Need(r, "hookID") ?? (hooks.RemoveAll(h => h.Id.ToString() == r["hookID"]) > 0
                    ? Ok(E("removed", true)) : Fail("destroyMissingHook", "The hook informed was not found.")),
                "hooks/list" => Ok(new XElement("hooks", hooks.Where(h => r["meetingID"] == null || h.MeetingId == null || h.MeetingId == r["meetingID"])
                    .Select(h => new XElement("hook", E("hookID", h.Id), E("callbackURL", h.CallbackUrl), h.MeetingId == null ? null : E("meetingID", h.MeetingId),
                        E("permanentHook", false), E("rawData", h.Raw))))),
                _ => Fail("unsupportedRequest", "This request is not supported."),
            };
    }

    /// <summary>BBB drops the checksum pair from the raw query and hashes call + query + secret; the length picks the algorithm.</summary>
    bool ChecksumOk(string call, string rawQuery, string checksum)
    {
        if (checksum == null) return false;
        var query = string.Join("&", (rawQuery ?? "").TrimStart('?').Split('&').Where(p => !p.StartsWith("checksum=")));
        var data = Encoding.UTF8.GetBytes(call + query + secret);
        var hash = checksum.Length switch { 64 => SHA256.HashData(data), 96 => SHA384.HashData(data), 128 => SHA512.HashData(data), _ => SHA1.HashData(data) };
        return string.Equals(Convert.ToHexStringLower(hash), checksum, StringComparison.OrdinalIgnoreCase);
    }

    IResult Create(Req r)
    {
        if (Need(r, "meetingID") is { } missing) return missing;
        var id = r["meetingID"];
        string duplicate = null;
        if (meetings.TryGetValue(id, out var m))
        {
            // Creating again is fine with the same passwords; BBB then answers the existing meeting.
            if ((r["attendeePW"] ?? m.AttendeePW) != m.AttendeePW || (r["moderatorPW"] ?? m.ModeratorPW) != m.ModeratorPW)
                return Fail("idNotUnique", "A meeting already exists with that meeting ID. Please use a different meeting ID.");
            duplicate = "This conference was already in existence and may currently be in progress.";
        }
        else
        {
            var now = DateTimeOffset.UtcNow;
            // Duration and maxParticipants are only stored and echoed: the meeting never ends when
            // its duration runs out, and joins beyond the limit are not refused as on
            // BigBlueButton.
            m = meetings[id] = new Meeting
            {
                Id = id, Name = r["name"] ?? id, CreateTime = now.ToUnixTimeMilliseconds(),
                CreateDate = now.ToString("ddd MMM dd HH:mm:ss 'UTC' yyyy", CultureInfo.InvariantCulture),
                AttendeePW = r["attendeePW"] ?? Token(8), ModeratorPW = r["moderatorPW"] ?? Token(8),
                VoiceBridge = r["voiceBridge"] ?? Random.Shared.Next(70000, 80000).ToString(), DialNumber = r["dialNumber"] ?? "",
                Duration = int.TryParse(r["duration"], out var d) ? d : 0, MaxUsers = int.TryParse(r["maxParticipants"], out var u) ? u : 0,
                Record = r["record"] == "true",
                // meta_xyz parameters become metadata "xyz" (lower case, as BBB stores them).
                Meta = r.Query.Keys.Where(k => k.StartsWith("meta_") && r[k] != null).ToDictionary(k => k[5..].ToLowerInvariant(), k => r[k]),
            };
            m.InternalId = Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(id))) + "-" + m.CreateTime;
        }
        return Ok(E("meetingID", m.Id), E("internalMeetingID", m.InternalId), E("parentMeetingID", "bbb-none"), E("attendeePW", m.AttendeePW),
            E("moderatorPW", m.ModeratorPW), E("createTime", m.CreateTime), E("voiceBridge", m.VoiceBridge), E("dialNumber", m.DialNumber),
            E("createDate", m.CreateDate), E("hasUserJoined", m.Joined.Count > 0), E("duration", m.Duration), E("hasBeenForciblyEnded", false),
            E("messageKey", duplicate == null ? "" : "duplicateWarning"), E("message", duplicate ?? ""));
    }

    IResult Join(Req r)
    {
        if ((Need(r, "fullName") ?? Need(r, "meetingID")) is { } missing) return missing;
        if (!meetings.TryGetValue(r["meetingID"], out var m))
            return Fail("invalidMeetingIdentifier", "The meeting ID that you supplied did not match any existing meetings");
        // BBB 3 takes a role; older callers send the moderator or attendee password.
        var role = r["role"]?.ToUpperInvariant() ?? (r["password"] == m.ModeratorPW ? "MODERATOR" : r["password"] == m.AttendeePW ? "VIEWER" : null);
        if (role is not ("MODERATOR" or "VIEWER"))
            return Fail("invalidPassword", "You either did not supply a password or the password supplied is neither the attendee or moderator password for this conference.");
        var userId = r["userID"] ?? "w_" + Token(12);
        m.Attendees.RemoveAll(a => a.UserId == userId);
        // The user counts as present as soon as join is called and stays until rejoining or end,
        // so the meeting is running from then on; on BigBlueButton a user appears only once the
        // client connects and leaves on disconnect.
        m.Attendees.Add((userId, r["fullName"], role));
        m.Joined.Add(userId);
        var session = Token(16);
        var url = $"{r.Host}/html5client/join?sessionToken={session}";
        if (r["redirect"] != "false") return Results.Redirect(url);
        return Ok(E("messageKey", "successfullyJoined"), E("message", "You have joined successfully."), E("meeting_id", m.InternalId),
            E("user_id", userId), E("auth_token", Token(12)), E("session_token", session), E("guestStatus", "ALLOW"), E("url", url));
    }

    IResult End(Req r)
    {
        if (Need(r, "meetingID") is { } missing) return missing;
        if (!meetings.Remove(r["meetingID"], out var m))
            return Fail("notFound", "We could not find a meeting with that meeting ID - perhaps the meeting is not yet running?");
        if (m.Record && m.Joined.Count > 0)
            recordings.Add(new Recording
            {
                Id = m.InternalId, MeetingId = m.Id, Name = m.Name, Start = m.CreateTime, End = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                Participants = m.Joined.Count, Url = $"{r.Host}/playback/presentation/2.3/{m.InternalId}",
                Meta = new(m.Meta) { ["isBreakout"] = "false", ["meetingId"] = m.Id, ["meetingName"] = m.Name },
            });
        return Ok(E("messageKey", "sentEndMeetingRequest"),
            E("message", "A request to end the meeting was sent.  Please wait a few seconds, and then use the getMeetingInfo or isMeetingRunning API calls to verify that it was ended."));
    }

    IResult GetRecordings(Req r)
    {
        string[] ids = List(r["recordID"]), meetingIds = List(r["meetingID"]), states = List(r["state"]) ?? ["published", "unpublished"];
        var found = recordings.Where(x => (ids == null || ids.Any(x.Id.StartsWith)) && (meetingIds == null || meetingIds.Contains(x.MeetingId))
            && (states.Contains("any") || states.Contains(State(x)))).ToList();
        if (found.Count == 0)
            return Ok(new XElement("recordings"), E("messageKey", "noRecordings"), E("message", "There are no recordings for the meeting(s)."));
        // Sizes and processing time are fixed at 0 here instead of the real values.
        return Ok(new XElement("recordings", found.Select(x => new XElement("recording",
            E("recordID", x.Id), E("meetingID", x.MeetingId), E("internalMeetingID", x.Id), E("name", x.Name), E("isBreakout", false),
            E("published", x.Published), E("state", State(x)), E("startTime", x.Start), E("endTime", x.End), E("participants", x.Participants),
            E("rawSize", 0), new XElement("metadata", x.Meta.Select(kv => E(kv.Key, kv.Value))), E("size", 0),
            new XElement("playback", new XElement("format", E("type", "presentation"), E("url", x.Url), E("processingTime", 0),
                E("length", (x.End - x.Start) / 60000), E("size", 0)))))));
    }

    /// <summary>Applies a change to the recordings named in recordID (publishRecordings, deleteRecordings).</summary>
    IResult Change(Req r, Action<Recording> change, XElement answer)
    {
        var ids = List(r["recordID"]);
        var found = recordings.Where(x => ids.Contains(x.Id)).ToList();
        if (found.Count == 0) return Fail("notFound", "We could not find recordings");
        found.ForEach(change);
        return Ok(answer);
    }

    IResult HookCreate(Req r)
    {
        if (Need(r, "callbackURL") is { } missing) return missing;
        var hook = hooks.FirstOrDefault(h => h.CallbackUrl == r["callbackURL"] && h.MeetingId == r["meetingID"]);
        if (hook != null)
            return Ok(E("hookID", hook.Id), E("messageKey", "duplicateWarning"), E("message", "There is already a hook for this callback URL."));
        hooks.Add(hook = new Hook(++lastHookId, r["meetingID"], r["callbackURL"], r["getRaw"] == "true"));
        return Ok(E("hookID", hook.Id), E("permanentHook", false), E("rawData", hook.Raw));
    }

    /// <summary>
    /// Listener, voice and video counts are always 0 and every attendee is reported as a
    /// non-presenter without voice or video, unlike BigBlueButton, which reports the live state.
    /// </summary>
    static object[] MeetingXml(Meeting m) =>
    [
        E("meetingName", m.Name), E("meetingID", m.Id), E("internalMeetingID", m.InternalId), E("createTime", m.CreateTime),
        E("createDate", m.CreateDate), E("voiceBridge", m.VoiceBridge), E("dialNumber", m.DialNumber), E("attendeePW", m.AttendeePW),
        E("moderatorPW", m.ModeratorPW), E("running", m.Attendees.Count > 0), E("duration", m.Duration), E("hasUserJoined", m.Joined.Count > 0),
        E("recording", m.Record && m.Attendees.Count > 0), E("hasBeenForciblyEnded", false), E("startTime", m.CreateTime), E("endTime", 0),
        E("participantCount", m.Attendees.Count), E("listenerCount", 0), E("voiceParticipantCount", 0), E("videoCount", 0), E("maxUsers", m.MaxUsers),
        E("moderatorCount", m.Attendees.Count(a => a.Role == "MODERATOR")),
        new XElement("attendees", m.Attendees.Select(a => new XElement("attendee", E("userID", a.UserId), E("fullName", a.FullName), E("role", a.Role),
            E("isPresenter", false), E("isListeningOnly", false), E("hasJoinedVoice", false), E("hasVideo", false), E("clientType", "HTML5")))),
        new XElement("metadata", m.Meta.Select(kv => E(kv.Key, kv.Value))), E("isBreakout", false),
    ];

    static string State(Recording x) => x.Published ? "published" : "unpublished";
    static string[] List(string s) => s?.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    static string Token(int length) => Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(length))[..length];
    static XElement E(string name, object value) => new(name, value);

    /// <summary>BBB's missingParam… failure when the parameter is absent, else null.</summary>
    static IResult Need(Req r, string name) => r[name] != null ? null
        : Fail("missingParam" + char.ToUpperInvariant(name[0]) + name[1..], $"You must specify the parameter {name}.");

    static IResult Ok(params object[] content) => Xml(new XElement("response", E("returncode", "SUCCESS"), content));
    static IResult Fail(string key, string message) => Xml(new XElement("response", E("returncode", "FAILED"), E("messageKey", key), E("message", message)));
    static IResult Xml(XElement response) => Results.Content(response.ToString(), "text/xml; charset=utf-8");
}
