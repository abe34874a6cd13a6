/*
 * Builds the key/value sets that describe a BbbMeeting for structured logging. MeetingScope and
 * SessionScope open a logger scope with the same eight keys and differ only in the MeetingId
 * value: MeetingScope uses VClassId, while SessionScope uses the meeting's own MeetingId.
 * ScopeData returns MeetingScope's keys without the playback Url and opens no scope. Each method
 * reads m.Provider and m.VClass directly, so both must be set.
 */
using System;
using System.Collections.Generic;
using Velvidor.Live.Data;
using Microsoft.Extensions.Logging;
using Velvidor.Data;

namespace Velvidor.Live.Manage.Workers
{
    public static class LoggerScopeExtensions
    {
        public static IDisposable MeetingScope(this ILogger logger, BbbMeeting m, Dictionary<string,object> extra = null)
        {
            // Playback link made from the provider's base Url, a fixed playback page path and the
            // meeting id as the meetingId query value.
            string playback = $"{m.Provider.Url}/playback/presentation/2.0/playback.html?meetingId={m.MeetingId}";
            var data = new Dictionary<string, object>()
            {
                {"SessionId", m.MId},
                {"SessionKey", m.MeetingId },
                {"MeetingId", m.VClassId },
                {"Server",m.Provider.Name },
                {"Url",playback},
                {"StartDate", m.VClass.StartDate },
                {"Duration", m.Duration },
                {"SessionName", m.VClass.Name }
            };
            // Extra entries are added only under keys not already present, so the built-in keys
            // keep their values and a duplicate extra key is dropped.
            if (extra != null)
                foreach (var item in extra)
                {
                    if (!data.ContainsKey(item.Key))
                        data.Add(item.Key, item.Value);
                }
            // The returned handle ends the scope when disposed, so entries logged while it is open
            // carry these keys.
            return logger.BeginScope(data);
        }
        /// <summary>
        /// Same keys as MeetingScope, but MeetingId holds m.MeetingId, so SessionKey and MeetingId
        /// carry the same value here.
        /// </summary>
        public static IDisposable SessionScope(this ILogger logger, BbbMeeting m, Dictionary<string, object> extra = null)
        {
            string playback = $"{m.Provider.Url}/playback/presentation/2.0/playback.html?meetingId={m.MeetingId}";
            var data = new Dictionary<string, object>()
            {
                {"SessionId", m.MId},
                {"SessionKey", m.MeetingId },
                {"MeetingId", m.MeetingId },
                {"Server",m.Provider.Name },
                {"Url",playback},
                {"StartDate", m.VClass.StartDate },
                {"Duration", m.Duration },
                {"SessionName", m.VClass.Name }
            };
            if (extra != null)
                foreach (var item in extra)
                {
                    if(!data.ContainsKey(item.Key))
                        data.Add(item.Key, item.Value);
                }
            return logger.BeginScope(data);
        }
        /// <summary>
        /// Returns a new dictionary with seven keys each call, so callers can add to it without
        /// affecting other calls.
        /// </summary>
        public static Dictionary<string, object> ScopeData(this BbbMeeting m)
        {
            var data = new Dictionary<string, object>()
            {
                {"SessionId", m.MId},
                {"SessionKey", m.MeetingId },
                {"MeetingId", m.VClassId },
                {"Server",m.Provider.Name },
                {"StartDate", m.VClass.StartDate },
                {"Duration", m.Duration },
                {"SessionName", m.VClass.Name }
            };
            return data;
        }
    }
}
