/*
 * Writes telemetry events and exception reports as one text line each to System.Diagnostics.Trace.
 * The dictionary overload and Track both flatten their pairs into "{key:value}" fragments and pass
 * the text to the string Event, which writes "eventName:message".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Velvidor
{
    public class ConsoleTelemetryService : ITelemetryService
    {
        public void Event(string eventName, string message = null)
        {
            Trace.WriteLine(eventName + ":" + message);
        }

        public void Event(string eventName, Dictionary<string, string> prms)
        {
            var message = "";
            foreach (var kvp in prms)
            {

                // With pairs {a:1} and {b:2}, the message becomes "{a:1}{b:2}"; an empty
                // dictionary gives just "eventName:".
                message += "{" + kvp.Key + ":" + kvp.Value + "}";
            }
            Event(eventName, message);
        }

        public void Track(Exception ex, string eventName = null, Dictionary<string, string> prms = null)
        {
            var message = "{Exception --> " + ex.Message;
            if (prms != null)
            {
                foreach (var kvp in prms)
                {
                    message += "{" + kvp.Key + ":" + kvp.Value + "}";
                }
            }

            Event(eventName, message);
        }
    }
}
